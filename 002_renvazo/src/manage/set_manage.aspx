<%@ Page Language="C#" Inherits="renvazo.manage.set_manage" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>skin: <input type="text" id="siteskin" value="<%= skin %>" /> <input type="button" value="saveskin" onclick="show(soldenex.com.yiranajax.saveskin(v('siteskin')))" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
