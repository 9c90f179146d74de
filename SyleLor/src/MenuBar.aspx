<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.MenuBar" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body class="menubar">
    <form id="form1" runat="server">
        <asp:Literal ID="LitMenu" runat="server" />
    </form>
</body>
</html>
