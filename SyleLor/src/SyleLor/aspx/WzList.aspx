<%@ Page Language="C#" %><%
    // 文章列表 (?SiteId&MenuId&Wzlbid[&page])
    SolvoVel.DynamicWeb.CreateWzListOnPage(Convert.ToInt32(Request.QueryString["SiteId"]), Convert.ToInt32(Request.QueryString["MenuId"]), Convert.ToInt32(Request.QueryString["Wzlbid"]));
%>