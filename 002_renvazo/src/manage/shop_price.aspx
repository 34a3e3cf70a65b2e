<%@ Page Language="C#" Inherits="renvazo.manage_shop_price" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Salesprice: <asp:TextBox ID="Salesprice" runat="server" /> %</p>
<p>Vipprice: <asp:TextBox ID="Vipprice" runat="server" /> %</p>
<p>Advprice: <asp:TextBox ID="Advprice" runat="server" /> %</p>
<input type="button" value="setprice" onclick="show(soldenex.com.yiranajax.setprice(v('Salesprice'), v('Vipprice'), v('Advprice')))" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
