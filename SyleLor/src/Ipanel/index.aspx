<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Ipanel.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<frameset rows="*" frameborder="0" border="0">
    <frame name="Menu_Outlook" src="Menu_Outlook.aspx?MenuId=<%= MenuID %>" scrolling="auto" />
</frameset>
</html>
