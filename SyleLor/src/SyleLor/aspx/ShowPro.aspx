<%@ Page Language="C#" %><%
    // 产品页 (?SiteId&MenuId&ClassId&ProId); ClassId 是类别路径如 "1,4,3", 最后一段是该类别
    string ClassId = Request.QueryString["ClassId"];
    SolvoVel.DynamicWeb.CreateProduct(Convert.ToInt32(Request.QueryString["SiteId"]), Convert.ToInt32(Request.QueryString["MenuId"]), Convert.ToInt32(ClassId.Substring(ClassId.LastIndexOf(',') + 1)), ClassId, Convert.ToInt32(Request.QueryString["ProId"]));
%>