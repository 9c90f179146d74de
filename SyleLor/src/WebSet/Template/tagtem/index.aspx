<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.tagtem.index" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>列表标签模板</title>
</head>
<frameset rows="30,*" frameborder="0" border="0">
    <frame name="Top" src="../tagtmp/Top.aspx" scrolling="no" noresize="noresize" />
    <frame name="TagMain" src="../tagtmp/TagTempList.aspx" scrolling="auto" />
</frameset>
</html>
