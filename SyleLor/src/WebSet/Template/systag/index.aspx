<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.systag.index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>系统标签</title>
</head>
<frameset rows="30,*" frameborder="0" border="0">
    <frame name="Top" src="Top.aspx" scrolling="no" noresize="noresize" />
    <frame name="TagMain" src="SystagList.aspx" scrolling="auto" />
</frameset>
</html>
