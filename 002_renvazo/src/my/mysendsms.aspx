<%@ Page Language="C#" Inherits="renvazo.my_mysendsms" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="smslist" runat="server"><ItemTemplate><tr><td><%# Eval("touser") %></td><td><%# Eval("smstitle") %></td><td><%# Eval("smsinfo") %></td><td><%# Eval("smsread") %></td><td><%# Eval("addtime") %></td><td><a href="mysendsms.aspx?del=yes&amp;sid=<%# Eval("id") %>">删除</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="total"><%= total %></span> 条短信</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
