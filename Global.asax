<%@ Application Inherits="Demo.Global" %>
