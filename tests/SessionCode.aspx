<%@ Page Language="C#" %>
<%-- Test-only page: copied into the site by "bash run.sh test", never shipped. Prints the captcha codes of this session. --%>
<%= Session["Code"] %>|<%= Session["WebCode"] %>
