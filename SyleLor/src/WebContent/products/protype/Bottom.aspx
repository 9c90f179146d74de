<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.protype.Bottom" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="index.aspx" target="_parent">返回产品类型列表</a>
    </form>
</body>
</html>
