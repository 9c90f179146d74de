<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.pro.ProTree" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>产品分类</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>站点：<asp:DropDownList ID="drp_SiteList" runat="server" AutoPostBack="true" /></p>
        <p>导航：<asp:DropDownList ID="drp_MenuList" runat="server" AutoPostBack="true" /></p>
        <asp:TreeView ID="TreeView1" runat="server" />
    </form>
</body>
</html>
