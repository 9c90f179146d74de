<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.pro.Top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <table cellspacing="0" cellpadding="4">
            <tr>
                <td>产品：<asp:Literal ID="lit_ProductName" runat="server" /></td>
                <td id="btn0" class="ActiveBtn1" onclick="ClickBtn(this,2,'PicList.aspx?ProID=<%: ViewState["ProID"] %>');">产品图片</td>
                <td id="btn1" class="ActiveBtn1" onclick="ClickBtn(this,2,'FileList.aspx?ProID=<%: ViewState["ProID"] %>');">产品附件</td>
                <td><a href="ProductList.aspx" target="_parent">返回产品列表</a></td>
            </tr>
        </table>
    </form>
</body>
</html>
