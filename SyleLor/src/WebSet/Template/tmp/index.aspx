<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.tmp.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>页面模板</title>
</head>
<frameset rows="56,*" frameborder="0" border="0">
    <frame name="Top" src="Top.aspx" scrolling="no" noresize="noresize" />
    <frame name="TempMain" src="HomePage.aspx?TypeId=0" scrolling="auto" />
</frameset>
</html>
