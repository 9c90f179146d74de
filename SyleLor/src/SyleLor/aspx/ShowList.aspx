<%@ Page Language="C#" %><%
    // 产品列表 (?SiteId&MenuId&ClassId[&page]); ClassId 是类别路径如 "1,4,3", 最后一段是该类别
    string ClassId = Request.QueryString["ClassId"];
    SolvoVel.DynamicWeb.CreateProListOnPage(Convert.ToInt32(Request.QueryString["SiteId"]), Convert.ToInt32(Request.QueryString["MenuId"]), Convert.ToInt32(ClassId.Substring(ClassId.LastIndexOf(',') + 1)), ClassId);
%>