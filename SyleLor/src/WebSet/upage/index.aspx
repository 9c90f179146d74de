<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.upage.index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>单页管理</title>
</head>
<frameset cols="55%,*" frameborder="1">
    <frame name="ListFrame" src="uPageList.aspx" scrolling="auto" />
    <frame name="EditFrame" src="ShowTip.aspx" scrolling="auto" />
</frameset>
</html>
