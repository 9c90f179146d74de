<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.pro.MainFrame" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>产品图片和附件</title>
</head>
<frameset rows="36,*" frameborder="0" border="0">
    <frame name="topFrame" src="Top.aspx?ProID=<%: ViewState["ProID"] %>&amp;Action=<%: ViewState["Action"] %>" scrolling="no" />
    <frame name="mainFrame" src="about:blank" scrolling="auto" />
</frameset>
</html>
