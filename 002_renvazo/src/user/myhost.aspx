<%@ Page Language="C#" Inherits="renvazo.user_myhost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="mysitelist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<div id="account"><%= account %></div>
<div id="websize"><%= websize %></div>
<div id="servername"><%= servername %></div>
<div id="poolname"><%= poolname %></div>
<div id="starttime"><%= starttime %></div>
<div id="endtime"><%= endtime %></div>
<div id="host"><%= host %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
