<%@ Page Language="C#" Inherits="renvazo.manage.mysql_push" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>pushuser: <asp:DropDownList ID="pushuser" runat="server" /></p>
</form>
<div id="dataname"><%= dataname %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
