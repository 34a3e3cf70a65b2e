<%@ Page Language="C#" Inherits="renvazo.service.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="Serviceslist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<div id="userinfo"><%= userinfo %></div>
<div id="pagenow"><%= pagenow %></div>
<div id="pagecount"><%= pagecount %></div>
<div id="pagelist"><%= pagelist %></div>
<div id="total"><%= total %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
