<%@ Application Inherits="RequestGetException.WebApiApplication" Language="C#" %>
