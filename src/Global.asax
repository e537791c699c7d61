<%@ Application Codebehind="Global.asax.cs" Inherits="csUserInfoSnippet.Global" %>
