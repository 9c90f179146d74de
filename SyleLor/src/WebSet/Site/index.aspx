<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Site.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>站点管理</title>
</head>
<frameset cols="55%,*" frameborder="1">
    <frame name="ListFrame" src="SiteList.aspx" scrolling="auto" />
    <frame name="EditFrame" src="ShowTip.aspx" scrolling="auto" />
</frameset>
</html>
