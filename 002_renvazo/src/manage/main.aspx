<%@ Page Language="C#" Inherits="renvazo.manage.main" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>dataname: <span id="dataname"><%= dataname %></span></p>
<p>ver: <span id="ver"><%= ver %></span></p>
<p>yiranver: <span id="yiranver"><%= yiranver %></span></p>
<p>sales: <span id="sales"><%= sales %></span></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
