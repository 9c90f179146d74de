<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.mytag.Top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="VarTAGLB.aspx" target="TagMain">标签分类</a> |
        <a href="VarTAGLIST.aspx" target="TagMain">变量标签列表</a> |
        <a href="AddVarTAG.aspx" target="TagMain">增加变量标签</a>
    </form>
</body>
</html>
