<%@ Page Language="C#" Inherits="renvazo.manage_index" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<p>admin: <span id="admin"><%= admin %></span></p>
<form id="form1" runat="server">
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
