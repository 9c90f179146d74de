<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.pro.index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>产品管理</title>
</head>
<frameset cols="240,*" frameborder="1" border="1">
    <frameset rows="*,90" frameborder="0" border="0">
        <frame name="leftFrame" src="ProTree.aspx" scrolling="auto" />
        <frame name="bottomFrame" src="bottom.aspx" scrolling="no" />
    </frameset>
    <frame name="mainFrame" src="ProductList.aspx" scrolling="auto" />
</frameset>
</html>
