<%@ Application Codebehind="Global.asax.cs" Inherits="SYBEVAN.Web.MvcApplication" Language="C#" %>
