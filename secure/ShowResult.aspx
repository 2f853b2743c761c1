<%@ Page Language="C#" MasterPageFile="~/Main.master" Inherits="Demo.secure.ShowResult" %>
<asp:Content ContentPlaceHolderID="ContentPlaceholderNoForm" runat="server"><%= Result %></asp:Content>
