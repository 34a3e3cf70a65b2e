<%@ Page Language="C#" Inherits="renvazo.my.shoplist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="MyShoplist" runat="server"><ItemTemplate><tr><td><%# Eval("shopclass") %></td><td><%# Eval("shopname") %></td><td><%# Eval("shopitem") %></td><td><%# Eval("price") %></td><td><%# myprice(Eval("price").ToString()) %></td><td><%# getyear(Eval("shopclass").ToString(), Eval("shopyear").ToString()) %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
