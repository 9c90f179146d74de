<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.uPage.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>单页内容</title>
</head>
<frameset rows="70,*" frameborder="0" border="0">
    <frame name="topFrame" src="UPageList.aspx" scrolling="no" />
    <frame name="mainFrame" src="ShowTip.aspx" scrolling="auto" />
</frameset>
</html>
