<%@ Application Inherits="SyleLor.Global" Language="C#" %>
