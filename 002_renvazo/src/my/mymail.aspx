<%@ Page Language="C#" Inherits="renvazo.my_mymail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="Maillist" runat="server"><ItemTemplate><tr><td><%# Eval("account") %></td><td><%# Eval("maildomain") %></td><td><%# Eval("serverip") %></td><td><%# Eval("mailsize") %>M</td><td><%# Eval("maxmail") %></td><td><%# Eval("starttime") %></td><td><%# Eval("endtime") %></td><td><a href="mail_push.aspx?id=<%# Eval("id") %>">转移</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalmail"><%= totalmail %></span> 个邮局</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
