<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.bottomPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
</head>
<body class="bottom">
    <form id="form1" runat="server">
        <asp:Literal ID="Literal1" runat="server" />&nbsp;&nbsp;<asp:Literal ID="LitCopyRight" runat="server" />
    </form>
</body>
</html>
