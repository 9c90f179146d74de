<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Manager.Feeback.lb.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>留言类别管理</title>
</head>
<frameset cols="50%,*" frameborder="1">
    <frame name="leftFrame" src="LbList.aspx" scrolling="auto" />
    <frame name="mainFrame" src="AddFrm.aspx" scrolling="auto" />
</frameset>
</html>
