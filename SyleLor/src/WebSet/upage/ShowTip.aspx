<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.upage.ShowTip" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <p>请在左侧单页列表中选择“增加单页”或“编辑”。</p>
    </form>
</body>
</html>
