<%@ Page Language="C#" Inherits="renvazo.my.shoplist" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="MyShoplist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<div id="username"><%= username %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
