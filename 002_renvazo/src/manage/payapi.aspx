<%@ Page Language="C#" Inherits="renvazo.manage_payapi" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>1 Cncard: <asp:TextBox ID="Cncarduser" runat="server" /> <asp:TextBox ID="Cncardpass" runat="server" /></p>
<p>2 Cb: <asp:TextBox ID="Cbuser" runat="server" /> <asp:TextBox ID="Cbpass" runat="server" /></p>
<p>3 Ips: <asp:TextBox ID="Ipsuser" runat="server" /> <asp:TextBox ID="Ipspass" runat="server" /></p>
<p>4 Bill: <asp:TextBox ID="Billuser" runat="server" /> <asp:TextBox ID="Billpass" runat="server" /></p>
<p>5 Ali: <asp:TextBox ID="Aliuser" runat="server" /> <asp:TextBox ID="Alipass" runat="server" /></p>
<p>6 Pai: <asp:TextBox ID="Paiuser" runat="server" /> <asp:TextBox ID="Paipass" runat="server" /></p>
<input type="button" value="setpayapi" onclick="setpay()" />
</form>
<script type="text/javascript">
function setpay() {
  var p = ['Cncard', 'Cb', 'Ips', 'Bill', 'Ali', 'Pai'];
  for (var i = 0; i < p.length; i++) show(soldenex.com.yiranajax.setpayapi(i + 1, v(p[i] + 'user'), v(p[i] + 'pass')));
}
</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
