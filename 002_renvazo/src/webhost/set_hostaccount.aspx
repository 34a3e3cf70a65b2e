<%@ Page Language="C#" Inherits="renvazo.webhost_set_hostaccount" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Servername: <asp:Label ID="Servername" runat="server" /></p>
<p>Account: <asp:TextBox ID="Account" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Repassword: <asp:TextBox ID="Repassword" runat="server" /></p>
<p>Domain: <asp:TextBox ID="Domain" runat="server" /></p>
<asp:Button ID="saveaccount" runat="server" Text="saveaccount" OnClick="saveaccount_Click" />
</form>
<div id="userinfo"><%= userinfo %></div>
<div id="serverid"><%= serverid %></div>
<div id="name"><%= name %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
