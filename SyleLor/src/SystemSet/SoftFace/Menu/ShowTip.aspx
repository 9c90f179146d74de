<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu.ShowTip" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <p>请在左侧主菜单列表中选择“增加主菜单”、“修改”或点击菜单名称管理其子菜单。</p>
</body>
</html>
