<%@ Page Language="C#" Inherits="renvazo.manage_shop_datamail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Shopname: <asp:TextBox ID="Shopname" runat="server" /></p>
<p>Shoptype: <asp:DropDownList ID="Shoptype" runat="server" /></p>
<p>Shopinfo: <asp:TextBox ID="Shopinfo" runat="server" /></p>
<p>Shopprice: <asp:TextBox ID="Shopprice" runat="server" /></p>
<p>Shopyear: <asp:TextBox ID="Shopyear" runat="server" /></p>
<p>Shopitem: <asp:TextBox ID="Shopitem" runat="server" /></p>
<asp:Button ID="SaveShop" runat="server" Text="SaveShop" OnClick="SaveShop_Click" />
<asp:Repeater ID="Datamaillist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<div id="errinfo"><%= errinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
