<%@ Application Codebehind="Global.asax.cs" Inherits="TALVITIX.WebApiApplication" Language="C#" %>
