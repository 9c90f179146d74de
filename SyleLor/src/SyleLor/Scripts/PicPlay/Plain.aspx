<%@ Page Language="C#" Inherits="SyleLor.Scripts.PicPlay.Plain" %>
