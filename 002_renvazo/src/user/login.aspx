<%@ Page Language="C#" Inherits="renvazo.user_login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Account: <asp:TextBox ID="Account" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Codenum: <asp:TextBox ID="Codenum" runat="server" /></p>
<p>Host: <asp:RadioButton ID="Host" runat="server" /></p>
<p>Domain: <asp:RadioButton ID="Domain" runat="server" /></p>
<p>Email: <asp:RadioButton ID="Email" runat="server" /></p>
<p>Data: <asp:RadioButton ID="Data" runat="server" /></p>
<asp:Button ID="Login" runat="server" Text="Login" />
</form>
<div id="userinfo"><%= userinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
