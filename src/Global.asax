<%@ Application Codebehind="Global.asax.cs" Inherits="jallelor.WebApiApplication" Language="C#" %>
