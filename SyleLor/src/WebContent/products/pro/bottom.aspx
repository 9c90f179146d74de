<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.pro.Bottom" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="AddProFrm.aspx" target="mainFrame">添加产品</a></p>
        <p><a href="ProductList.aspx" target="mainFrame">产品列表</a></p>
        <p><a href="noclasslist.aspx" target="mainFrame">全部产品(含未分类)</a></p>
    </form>
</body>
</html>
