<%@ Page Language="C#" Inherits="renvazo.manage_shop_diyhost" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<div id="diyhost"></div>
<p>Diyinfo (xml/diyhost.xml):<br /><asp:TextBox ID="Diyinfo" runat="server" TextMode="MultiLine" Rows="30" Columns="100" /></p>
<asp:Button ID="Savediyhost" runat="server" Text="Savediyhost" OnClick="Savediyhost_Click" />
</form>
<%= errinfo %>
<div id="copyright"><%= copyright %></div>
</body>
</html>
