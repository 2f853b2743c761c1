<%@ Page Language="C#" MasterPageFile="~/Main.master" Inherits="Demo.Index" %>
<asp:Content ContentPlaceHolderID="ContentPlaceholderNoForm" runat="server">
<h1>Security: NemID demos</h1>
<ul>
<li><a href="open/NemidLogon.aspx">Log on with NemID</a></li>
<li><a href="open/KeyFileLogon.aspx">Log on with a key file</a></li>
<li><a href="open/SignTextDemo.aspx">Sign a text with NemID</a></li>
<li><a href="open/SignPdfDemo.aspx">Sign a PDF with NemID</a></li>
<li><a href="open/KeyFileSignTextDemo.aspx">Sign a text with a key file</a></li>
<li><a href="open/KeyFileSignPdfDemo.aspx">Sign a PDF with a key file</a></li>
</ul>
</asp:Content>
