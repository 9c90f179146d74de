<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Site.ShowTip" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p>请在左侧站点列表中选择“增加站点”或“编辑”。</p>
    </form>
</body>
</html>
