<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>菜单管理</title>
</head>
<frameset cols="40%,*" frameborder="1">
    <frame name="leftFrame" src="MasterMenuList.aspx" scrolling="auto" />
    <frame name="mainFrame" src="ShowTip.aspx" scrolling="auto" />
</frameset>
</html>
