<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.prolb.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>产品分类</title>
</head>
<frameset cols="240,*" frameborder="1" border="1">
    <frame name="leftFrame" src="tree.aspx" scrolling="auto" />
    <frameset rows="32,*" frameborder="0" border="0">
        <frame name="topFrame" src="top.aspx" scrolling="no" />
        <frame name="mainFrame" src="AddFrm.aspx" scrolling="auto" />
    </frameset>
</frameset>
</html>
