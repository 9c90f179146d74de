<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SyleLor</title>
</head>
<body>
    <a href="index.aspx">进入管理</a>
</body>
</html>
