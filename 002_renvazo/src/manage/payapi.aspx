<%@ Page Language="C#" Inherits="renvazo.manage_payapi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Cncarduser: <asp:TextBox ID="Cncarduser" runat="server" /></p>
<p>Cncardpass: <asp:TextBox ID="Cncardpass" runat="server" /></p>
<p>Cbuser: <asp:TextBox ID="Cbuser" runat="server" /></p>
<p>Cbpass: <asp:TextBox ID="Cbpass" runat="server" /></p>
<p>Ipsuser: <asp:TextBox ID="Ipsuser" runat="server" /></p>
<p>Ipspass: <asp:TextBox ID="Ipspass" runat="server" /></p>
<p>Billuser: <asp:TextBox ID="Billuser" runat="server" /></p>
<p>Billpass: <asp:TextBox ID="Billpass" runat="server" /></p>
<p>Aliuser: <asp:TextBox ID="Aliuser" runat="server" /></p>
<p>Alipass: <asp:TextBox ID="Alipass" runat="server" /></p>
<p>Paiuser: <asp:TextBox ID="Paiuser" runat="server" /></p>
<p>Paipass: <asp:TextBox ID="Paipass" runat="server" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
