<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.WebMenu.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>导航菜单管理</title>
</head>
<frameset cols="55%,*" frameborder="1">
    <frame name="ListFrame" src="MenuList.aspx" scrolling="auto" />
    <frame name="EditFrame" src="ShowTip.aspx" scrolling="auto" />
</frameset>
</html>
