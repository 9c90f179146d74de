<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.tagdoc.Top" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="DescTempLB.aspx" target="TagMain">标签分类</a> |
        <a href="DescList.aspx" target="TagMain">内容标签列表</a> |
        <a href="AddFRM.aspx" target="TagMain">增加内容标签</a>
    </form>
</body>
</html>
