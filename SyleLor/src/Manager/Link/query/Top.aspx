<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Manager.Link.query.Top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>友情链接</title>
</head>
<body>
    <a href="LinkList.aspx?Act=1" target="mainFrame">文字链接</a> |
    <a href="LinkList.aspx" target="mainFrame">图片链接</a> |
    <a href="AddFrm.aspx" target="mainFrame">增加链接</a>
</body>
</html>
