<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu.MasterMenuList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>主菜单</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="AddNewMasterMenu.aspx" target="mainFrame">增加主菜单</a></p>
        <table class="TableBorder" width="100%">
            <tr class="TableHeader"><td>菜单代码</td><td>菜单名称</td><td>操作</td></tr>
            <asp:Repeater ID="repMain" runat="server">
                <ItemTemplate>
                    <tr class="Linetr1">
                        <td><%# Eval("MENU_ID") %></td>
                        <td><a href="SubMenuList.aspx?MenuId=<%# Eval("MENU_ID") %>" target="mainFrame"><%# Eval("MENU_NAME") %></a></td>
                        <td>
                            <a href="EditMasterMenu.aspx?MenuId=<%# Eval("MENU_ID") %>" target="mainFrame">修改</a>
                            <asp:LinkButton ID="LinkButton1" runat="server" CommandName='<%# Eval("MENU_ID") %>' OnClientClick="return confirm('真的删除该菜单及其全部子菜单么？');">删除</asp:LinkButton>
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>
