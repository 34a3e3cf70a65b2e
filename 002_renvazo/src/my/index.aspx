<%@ Page Language="C#" Inherits="renvazo.my_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<iframe src="main.aspx" width="100%" height="400"></iframe>
<div id="copyright"><%= copyright %></div>
</body>
</html>
