<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Main" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p>欢迎使用网站管理系统，请从上方和左侧菜单选择要管理的内容。</p>
    </form>
</body>
</html>
