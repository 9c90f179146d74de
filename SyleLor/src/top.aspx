<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.TopPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body class="top">
    <form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
        <asp:Literal ID="uLogo" runat="server" /><b><%= SysName %></b> <asp:Literal ID="CompanyName" runat="server" />
        <a href="Logout.aspx" target="_top">退出系统</a> <a href="ClearCache.aspx" target="Main">清除缓存</a>
    </asp:Panel>
    </form>
</body>
</html>
