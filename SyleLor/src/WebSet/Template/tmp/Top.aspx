<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.WebSet.Template.tmp.Top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <a href="HomePage.aspx?TypeId=0" target="TempMain">首页模板</a> |
        <a href="LmPage.aspx?TypeId=1" target="TempMain">栏目页模板</a> |
        <a href="uPage.aspx?TypeId=2" target="TempMain">单页模板</a> |
        <a href="ProList.aspx?TypeId=3" target="TempMain">产品列表模板</a> |
        <a href="ProContent.aspx?TypeId=4" target="TempMain">产品内容模板</a> |
        <a href="WzList.aspx?TypeId=5" target="TempMain">文章列表模板</a> |
        <a href="WzContent.aspx?TypeId=6" target="TempMain">文章内容模板</a><br />
        <a href="piclist.aspx?TypeId=7" target="TempMain">图片列表模板</a> |
        <a href="PicContent.aspx?TypeId=8" target="TempMain">图片内容模板</a> |
        <a href="DownList.aspx?TypeId=9" target="TempMain">下载列表模板</a> |
        <a href="DownContent.aspx?TypeId=10" target="TempMain">下载内容模板</a> |
        <a href="Link.aspx?TypeId=11" target="TempMain">友情链接模板</a> |
        <a href="SiteMap.aspx?TypeId=12" target="TempMain">网站地图模板</a>
    </form>
</body>
</html>
