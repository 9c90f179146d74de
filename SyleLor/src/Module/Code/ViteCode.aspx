<%@ Page Language="C#" Inherits="SyleLor.SyleLor_Manager.Module.Code.ViteCode" %>
