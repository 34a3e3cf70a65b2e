<%@ Page Language="C#" Inherits="renvazo.my_mydomain" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="mydomainlist" runat="server"><ItemTemplate><tr><td><%# Eval("sld") %>.<%# Eval("tld") %></td><td><%# Eval("domainapi") %></td><td><%# Eval("regtime") %></td><td><%# Eval("endtime") %></td><td><a href="mydomain_push.aspx?id=<%# Eval("id") %>">转移</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totaldomain"><%= totaldomain %></span> 个域名</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
