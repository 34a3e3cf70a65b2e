<%@ Page Language="C#" Inherits="renvazo.user.setmysql" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<div id="dataname"><%= dataname %></div>
<div id="serverip"><%= serverip %></div>
<div id="datasize"><%= datasize %></div>
<div id="starttime"><%= starttime %></div>
<div id="endtime"><%= endtime %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
