<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.ClearCache" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>清除缓存</title>
</head>
<body>
    <p>缓存已清除。</p>
</body>
</html>
