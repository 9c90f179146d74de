<%@ Page Language="C#" %><%
    // 栏目首页 (?SiteId&MenuId); 没有栏目时为站点首页 (?SiteId)
    int SiteId = Convert.ToInt32(Request.QueryString["SiteId"]), MenuId = Convert.ToInt32(Request.QueryString["MenuId"]);
    if (MenuId != 0) SolvoVel.DynamicWeb.CreateMenuIndex(SiteId, MenuId); else SolvoVel.DynamicWeb.CreateIndexPage(SiteId);
%>