<%@ Page Language="C#" Inherits="renvazo.my_myhost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="myhostlist" runat="server"><ItemTemplate><tr><td><%# Eval("account") %></td><td><%# Eval("orderid") %></td><td><%# getservername(Eval("serverip").ToString(), Eval("webroot").ToString()) %></td><td><%# Eval("serverip") %></td><td><%# Eval("host") %></td><td><%# Eval("websize") %>M</td><td><%# Eval("starttime") %></td><td><%# Eval("endtime") %></td><td><a href="userloghost.aspx?username=<%# Eval("account") %>&amp;password=<%# Eval("password") %>&amp;logtype=host">控制面板</a></td><td><a href="myhost_push.aspx?id=<%# Eval("id") %>">转移</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalhost"><%= totalhost %></span> 个主机</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
