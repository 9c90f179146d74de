<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Module.Upload.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>上传文件</title>
</head>
<body style="margin:0">
    <form id="form1" runat="server">
        <iframe name="UploadFrame" src="Upload.aspx?FromUpload=<%= ViewState["FromUpload"] %>" width="100%" height="28" frameborder="0" scrolling="no"></iframe>
        <script type="text/javascript">var TextBoxId = "<%= ViewState["TextBoxId"] %>";</script>
    </form>
</body>
</html>
