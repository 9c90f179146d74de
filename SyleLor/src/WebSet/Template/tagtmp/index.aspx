<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.tagtem.index" %>
<%-- The menu entry of the list tags opens this folder; the frameset class is the one of tagtem/ --%>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>列表标签模板</title>
</head>
<frameset rows="30,*" frameborder="0" border="0">
    <frame name="Top" src="Top.aspx" scrolling="no" noresize="noresize" />
    <frame name="TagMain" src="TagTempList.aspx" scrolling="auto" />
</frameset>
</html>
