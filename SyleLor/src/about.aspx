<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.About" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>关于</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:Literal ID="lit_SoftName" runat="server" /></p>
        <p><asp:Literal ID="lit_SoftVer" runat="server" /></p>
        <p><asp:Literal ID="lit_CopyRight" runat="server" /></p>
        <p><asp:Literal ID="lit_Company" runat="server" /></p>
        <p><asp:Literal ID="lit_description" runat="server" /></p>
    </form>
</body>
</html>
