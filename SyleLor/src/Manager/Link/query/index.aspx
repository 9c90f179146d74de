<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Manager.Link.query.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>友情链接管理</title>
</head>
<frameset rows="32,*" frameborder="0">
    <frame name="topFrame" src="Top.aspx" scrolling="no" noresize="noresize" />
    <frame name="mainFrame" src="LinkList.aspx?Act=1" scrolling="auto" />
</frameset>
</html>
