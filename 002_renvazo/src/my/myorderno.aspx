<%@ Page Language="C#" Inherits="renvazo.my_myorderno" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="myorderlist" runat="server"><ItemTemplate><tr><td><%# Eval("ordernum") %></td><td><%# Eval("shopclass") %></td><td><%# Eval("shopname") %></td><td><%# Eval("shopyear") %></td><td><%# Eval("shoppay") %></td><td><%# Eval("orderinfo") %></td><td><%# Eval("addtime") %></td><td><a href="myorderno.aspx?del=yes&amp;orderid=<%# Eval("ordernum") %>">删除</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="total"><%= total %></span> 笔未付, 合计 <span id="totalpay"><%= totalpay %></span> 元</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
