<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.SystemSet.Users.role.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>角色管理</title>
</head>
<frameset cols="45%,*" frameborder="1">
    <frame name="leftFrame" src="RoleList.aspx" scrolling="auto" />
    <frame name="mainFrame" src="ShowTip.aspx" scrolling="auto" />
</frameset>
</html>
