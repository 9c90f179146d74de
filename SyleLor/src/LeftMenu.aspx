<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.LeftMenu" %>
<!DOCTYPE html>
<html>
<head id="head" runat="server">
    <title></title>
</head>
<body class="leftmenu">
</body>
</html>
