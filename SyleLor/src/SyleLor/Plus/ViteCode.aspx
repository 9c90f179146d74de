<%@ Page Language="C#" Inherits="SyleLor.Plus.ViteCode" %>
