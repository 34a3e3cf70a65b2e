<%@ Page Language="C#" Inherits="renvazo.manage_shop_datamail_edit" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<div id="editshop"></div>
<p>ShopID: <asp:TextBox ID="ShopID" runat="server" /></p>
<p>Shopname: <asp:TextBox ID="Shopname" runat="server" /></p>
<p>Shoptype: <asp:DropDownList ID="Shoptype" runat="server"><asp:ListItem>mssql</asp:ListItem><asp:ListItem>mysql</asp:ListItem><asp:ListItem>mail</asp:ListItem><asp:ListItem>server</asp:ListItem></asp:DropDownList></p>
<p>Shopinfo: <asp:TextBox ID="Shopinfo" runat="server" /></p>
<p>Shopprice: <asp:TextBox ID="Shopprice" runat="server" /></p>
<p>Shopyear (months, negative: days): <asp:TextBox ID="Shopyear" runat="server" /></p>
<p>Shopitem (mssql/mysql: size M; mail: size M|mailboxes; server: text): <asp:TextBox ID="Shopitem" runat="server" /></p>
<asp:Button ID="SaveShop" runat="server" Text="SaveShop" OnClick="SaveShop_Click" />
</form>
<script type="text/javascript">var it = v('Shopitem'); if (it.indexOf('|') > -1) $('Shoptype').value = 'mail'; else if (isNaN(it)) $('Shoptype').value = 'server';</script>
<%= errinfo %>
<div id="copyright"><%= copyright %></div>
</body>
</html>
