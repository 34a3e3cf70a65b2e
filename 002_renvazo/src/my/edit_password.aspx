<%@ Page Language="C#" Inherits="renvazo.my_edit_password" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Newpassword: <asp:TextBox ID="Newpassword" runat="server" /></p>
<p>Renewpassword: <asp:TextBox ID="Renewpassword" runat="server" /></p>
</form>
<div id="username"><%= username %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
