<%@ Page Language="C#" Inherits="renvazo.webhost.set_dataaccount" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>webhost/set_dataaccount.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Dataaccount: <asp:TextBox ID="Dataaccount" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Repassword: <asp:TextBox ID="Repassword" runat="server" /></p>
<asp:Button ID="buydata" runat="server" Text="buydata" OnClick="buydata_Click" />
</form>
<div id="serverid"><%= serverid %></div>
<div id="name"><%= name %></div>
</body>
</html>
