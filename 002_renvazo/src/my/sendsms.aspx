<%@ Page Language="C#" Inherits="renvazo.my_sendsms" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Touser: <asp:TextBox ID="Touser" runat="server" /></p>
<p>Smstitle: <asp:TextBox ID="Smstitle" runat="server" /></p>
<p>Smsinfo: <asp:TextBox ID="Smsinfo" runat="server" /></p>
</form>
<div id="userinfo"><%= userinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
