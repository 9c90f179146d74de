<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.SystemSet.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p>请从左侧菜单选择要管理的内容。</p>
    </form>
</body>
</html>
