<%@ Page Language="C#" Inherits="renvazo.manage.main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<div id="dataname"><%= dataname %></div>
<div id="ver"><%= ver %></div>
<div id="yiranver"><%= yiranver %></div>
<div id="sales"><%= sales %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
