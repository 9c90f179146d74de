<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.status_bar.index" %>
<!DOCTYPE html>
<html>
<head id="HEAD1" runat="server">
    <title></title>
</head>
<body class="bottom">
</body>
</html>
