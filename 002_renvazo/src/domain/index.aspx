<%@ Page Language="C#" Inherits="renvazo.domain_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="Maillist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
<p>Shoplist: <asp:DropDownList ID="Shoplist" runat="server" /></p>
<p>Mailaccount: <asp:TextBox ID="Mailaccount" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Repassword: <asp:TextBox ID="Repassword" runat="server" /></p>
<asp:Button ID="addwebmail" runat="server" Text="addwebmail" />
<p>Maildomain: <asp:TextBox ID="Maildomain" runat="server" /></p>
</form>
<div id="userinfo"><%= userinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
