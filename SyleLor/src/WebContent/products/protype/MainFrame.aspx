<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebContent.products.protype.MainFrame" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>产品类型字段</title>
</head>
<frameset rows="36,*,30" frameborder="0" border="0">
    <frame name="topFrame" src="top.aspx?TypeID=<%: ViewState["TypeID"] %>" scrolling="no" />
    <frame name="mainFrame" src="Field1List.aspx?TypeID=<%: ViewState["TypeID"] %>" scrolling="auto" />
    <frame name="bottomFrame" src="Bottom.aspx" scrolling="no" />
</frameset>
</html>
