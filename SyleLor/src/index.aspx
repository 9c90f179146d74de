<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<frameset rows="60,30,*,24" frameborder="0" border="0">
    <frame name="top" src="top.aspx" scrolling="no" noresize="noresize" />
    <frame name="MenuBar" src="MenuBar.aspx" scrolling="no" noresize="noresize" />
    <frameset cols="190,*" frameborder="0" border="0">
        <frame name="Ipanel" src="Ipanel/index.aspx?MenuId=03" scrolling="auto" />
        <frame name="Main" src="Main.aspx" scrolling="auto" />
    </frameset>
    <frameset cols="*,240" frameborder="0" border="0">
        <frame name="bottomPage" src="bottomPage.aspx" scrolling="no" noresize="noresize" />
        <frame name="status_bar" src="status_bar/index.aspx" scrolling="no" noresize="noresize" />
    </frameset>
</frameset>
</html>
