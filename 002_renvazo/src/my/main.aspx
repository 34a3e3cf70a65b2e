<%@ Page Language="C#" Inherits="renvazo.my.main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<div id="username"><%= username %></div>
<div id="loginip"><%= loginip %></div>
<div id="reseller"><%= reseller %></div>
<div id="pay"><%= pay %></div>
<div id="shop"><%= shop %></div>
<div id="domain"><%= domain %></div>
<div id="host"><%= host %></div>
<div id="mssql"><%= mssql %></div>
<div id="mysql"><%= mysql %></div>
<div id="mail"><%= mail %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
