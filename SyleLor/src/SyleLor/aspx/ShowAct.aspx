<%@ Page Language="C#" %><%
    // 文章页 (?SiteId&MenuId&Wzlbid&WzId)
    SolvoVel.DynamicWeb.CreateWz(Convert.ToInt32(Request.QueryString["SiteId"]), Convert.ToInt32(Request.QueryString["MenuId"]), Convert.ToInt32(Request.QueryString["Wzlbid"]), Convert.ToInt32(Request.QueryString["WzId"]));
%>