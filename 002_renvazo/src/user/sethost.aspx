<%@ Page Language="C#" Inherits="renvazo.user_sethost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>siteport: <asp:DropDownList ID="siteport" runat="server" /></p>
</form>
<div id="account"><%= account %></div>
<div id="siteid"><%= siteid %></div>
<div id="maxdomain"><%= maxdomain %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
