<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Module.Upload.Upload" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>上传文件</title>
</head>
<body style="margin:0">
    <form id="form1" runat="server" enctype="multipart/form-data">
        <asp:FileUpload ID="FileUpload1" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="上传" />
    </form>
</body>
</html>
