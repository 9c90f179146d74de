<%@ Page Language="C#" %><%
    // 单页 (?SiteId&MenuId&LmId)
    SolvoVel.DynamicWeb.CreateuPage(Convert.ToInt32(Request.QueryString["SiteId"]), Convert.ToInt32(Request.QueryString["MenuId"]), Convert.ToInt32(Request.QueryString["LmId"]));
%>