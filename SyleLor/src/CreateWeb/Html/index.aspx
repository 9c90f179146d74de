<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.CreateWeb.Html.index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>生成静态页</title>
</head>
<frameset rows="40,*" frameborder="0" border="0">
    <frame name="Top" src="Top.aspx" scrolling="no" noresize="noresize" />
    <frame name="mainFrame" src="Create_Index.aspx" scrolling="auto" />
</frameset>
</html>
