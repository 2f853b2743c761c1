<%@ Page Language="C#" MasterPageFile="~/Main.master" Inherits="Demo.open.HandleResponse" %>
<asp:Content ContentPlaceHolderID="ContentPlaceholderNoForm" runat="server"><p><%= Result %></p></asp:Content>
