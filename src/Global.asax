<%@ Application Codebehind="Global.asax.cs" Inherits="BigBigData.Global" Language="C#" %>
