<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.prolb.Top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="AddFrm.aspx" target="mainFrame">添加分类</a>
        <a href="tree.aspx" target="leftFrame">刷新分类</a>
    </form>
</body>
</html>
