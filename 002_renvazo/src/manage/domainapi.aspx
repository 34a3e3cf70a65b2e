<%@ Page Language="C#" Inherits="renvazo.manage_domainapi" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>1 Yiran: <asp:TextBox ID="Yiranuser" runat="server" /> <asp:TextBox ID="Yiranpass" runat="server" /> tld <asp:TextBox ID="Yirantld" runat="server" /> <input type="button" value="setdomapi" onclick="setdom(1, 'Yiran')" /></p>
<p>2 Enom: <asp:TextBox ID="Enomuser" runat="server" /> <asp:TextBox ID="Enompass" runat="server" /> tld <asp:TextBox ID="Enomtld" runat="server" /> <input type="button" value="setdomapi" onclick="setdom(2, 'Enom')" /></p>
<p>3 Dns: <asp:TextBox ID="Dnsuser" runat="server" /> <asp:TextBox ID="Dnspass" runat="server" /> tld <asp:TextBox ID="Dnstld" runat="server" /> <input type="button" value="setdomapi" onclick="setdom(3, 'Dns')" /></p>
<p>4 Net: <asp:TextBox ID="Netuser" runat="server" /> <asp:TextBox ID="Netpass" runat="server" /> email <asp:TextBox ID="Netemail" runat="server" /> tld <asp:TextBox ID="Nettld" runat="server" /> <input type="button" value="setdomapi" onclick="setdom(4, 'Net')" /></p>
<p>5 Xin: <asp:TextBox ID="Xinuser" runat="server" /> <asp:TextBox ID="Xinpass" runat="server" /> tld <asp:TextBox ID="Xintld" runat="server" /> <input type="button" value="setdomapi" onclick="setdom(5, 'Xin')" /></p>
<p>6 Ch: <asp:TextBox ID="Chuser" runat="server" /> <asp:TextBox ID="Chpass" runat="server" /> tld <asp:TextBox ID="Chtld" runat="server" /> <input type="button" value="setdomapi" onclick="setdom(6, 'Ch')" /></p>
</form>
<script type="text/javascript">
function setdom(id, p) {
  show(soldenex.com.yiranajax.setdomapi(id, v(p + 'user'), v(p + 'pass'), p == 'Net' ? v('Netemail') : '', v(p + 'tld')));
}
</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
