<%@ Page Language="C#" Inherits="renvazo.my_mydomain" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="mydomainlist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<div id="pagenow"><%= pagenow %></div>
<div id="pagecount"><%= pagecount %></div>
<div id="pagelist"><%= pagelist %></div>
<div id="totaldomain"><%= totaldomain %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
