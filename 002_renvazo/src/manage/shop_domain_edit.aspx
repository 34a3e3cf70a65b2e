<%@ Page Language="C#" Inherits="renvazo.manage_shop_domain_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>ShopID: <asp:TextBox ID="ShopID" runat="server" /></p>
<p>Shopname: <asp:TextBox ID="Shopname" runat="server" /></p>
<p>Domaintype: <asp:DropDownList ID="Domaintype" runat="server" /></p>
<p>Shopinfo: <asp:TextBox ID="Shopinfo" runat="server" /></p>
<p>Shopprice: <asp:TextBox ID="Shopprice" runat="server" /></p>
<asp:Button ID="SaveShop" runat="server" Text="SaveShop" OnClick="SaveShop_Click" />
</form>
<div id="errinfo"><%= errinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
