<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.mytag.index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>自定义变量标签</title>
</head>
<frameset rows="30,*" frameborder="0" border="0">
    <frame name="Top" src="Top.aspx" scrolling="no" noresize="noresize" />
    <frame name="TagMain" src="VarTAGLIST.aspx" scrolling="auto" />
</frameset>
</html>
