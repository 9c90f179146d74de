<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Manager.Link.lb.index" %>
<!DOCTYPE html>
<html>
<head>
    <title>友情链接类别管理</title>
</head>
<frameset cols="50%,*" frameborder="1">
    <frame name="leftFrame" src="LbList.aspx" scrolling="auto" />
    <frame name="mainFrame" src="AddFrm.aspx" scrolling="auto" />
</frameset>
</html>
