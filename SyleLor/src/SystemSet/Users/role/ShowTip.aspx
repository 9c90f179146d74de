<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.SystemSet.Users.role.ShowTip" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p>请在左侧角色列表中选择“增加角色”、“修改”、“复制”或“设置权限”。</p>
    </form>
</body>
</html>
