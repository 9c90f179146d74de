<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.protype.Top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table cellspacing="0" cellpadding="4">
            <tr>
                <td>产品类型：<asp:Literal ID="Literal1" runat="server" /></td>
                <td id="btn0" class="ActiveBtn2" onclick="ClickBtn(this,2,'Field1List.aspx?TypeID=<%: ViewState["TypeID"] %>');">输入参数</td>
                <td id="btn1" class="ActiveBtn1" onclick="ClickBtn(this,2,'Field2List.aspx?TypeID=<%: ViewState["TypeID"] %>');">描述字段</td>
            </tr>
        </table>
    </form>
</body>
</html>
