<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.systag.Top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="SystagLB.aspx" target="TagMain">标签分类</a> |
        <a href="SystagList.aspx" target="TagMain">系统标签列表</a> |
        <a href="AddSysTAG.aspx" target="TagMain">增加系统标签</a>
    </form>
</body>
</html>
