<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.CreateWeb.Html.Top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="Create_Index.aspx" target="mainFrame">首页/栏目首页</a> |
        <a href="Create_ListPage.aspx" target="mainFrame">列表页</a> |
        <a href="Create_ContentPage.aspx" target="mainFrame">产品/文章页</a> |
        <a href="Create_uPage.aspx" target="mainFrame">单页</a>
    </form>
</body>
</html>
