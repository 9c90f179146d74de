<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.uPage.ShowTip" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>单页内容</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>请在上方选择站点和导航栏，再点击单页名称编辑其内容（所选导航栏下没有单页时显示本页）。</p>
    </form>
</body>
</html>
