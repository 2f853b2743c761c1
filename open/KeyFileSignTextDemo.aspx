<%@ Page Language="C#" MasterPageFile="~/Main.master" Inherits="Demo.open.KeyFileSignTextDemo" %>
<asp:Content ContentPlaceHolderID="ContentPlaceholderNoForm" runat="server">
<iframe src="<%= FrameUrl %>" width="600" height="300"></iframe>
<script><%= FrameScript %></script>
</asp:Content>
