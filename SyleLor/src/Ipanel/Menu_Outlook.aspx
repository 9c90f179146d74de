<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Ipanel.Menu_Outlook" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body class="leftmenu">
    <form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server">
        <asp:Literal ID="LitMenu" runat="server" />
    </asp:Panel>
    </form>
</body>
</html>
