<%@ Page Language="C#" Inherits="renvazo.my_mypay" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="mypaylist" runat="server"><ItemTemplate><tr><td><%# Eval("payid") %></td><td><%# Eval("payname") %></td><td><%# Eval("pay") %></td><td><%# Eval("payinfo") %></td><td><%# Eval("addtime") %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="total"><%= total %></span> 笔, 合计 <span id="totalpay"><%= totalpay %></span> 元</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
