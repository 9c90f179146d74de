<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.tagtmp.Top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="TagTempLB.aspx" target="TagMain">标签分类</a> |
        <a href="TagTempList.aspx" target="TagMain">列表标签模板</a> |
        <a href="AddTagTEMP.aspx" target="TagMain">增加列表标签模板</a>
    </form>
</body>
</html>
