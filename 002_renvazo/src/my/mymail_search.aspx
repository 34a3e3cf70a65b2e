<%@ Page Language="C#" Inherits="renvazo.my.mymail_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
