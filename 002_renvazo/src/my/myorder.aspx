<%@ Page Language="C#" Inherits="renvazo.my_myorder" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="myorderlist" runat="server"><ItemTemplate><tr><td><%# Eval("ordernum") %></td><td><%# Eval("shopclass") %></td><td><%# Eval("shopname") %></td><td><%# Eval("shopyear") %></td><td><%# Eval("shoppay") %></td><td><%# Eval("orderinfo") %></td><td><%# Eval("message") %></td><td><%# Eval("addtime") %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="total"><%= total %></span> 笔, 合计 <span id="totalpay"><%= totalpay %></span> 元</p>
<form method="get" action="myorder.aspx">订单号: <input name="keyword" value="<%= keyword %>" /> <input type="submit" value="搜索" /></form>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
