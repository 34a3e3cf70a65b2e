<%@ Page Language="C#" Inherits="renvazo.manage_server_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Servername: <asp:TextBox ID="Servername" runat="server" /></p>
<p>Serverip: <asp:TextBox ID="Serverip" runat="server" /></p>
<p>Serverport: <asp:TextBox ID="Serverport" runat="server" /></p>
<p>Serverpass: <asp:TextBox ID="Serverpass" runat="server" /></p>
<p>Serverpath: <asp:TextBox ID="Serverpath" runat="server" /></p>
<p>Sitepool: <asp:TextBox ID="Sitepool" runat="server" /></p>
<p>Domain: <asp:TextBox ID="Domain" runat="server" /></p>
<p>Siteport: <asp:TextBox ID="Siteport" runat="server" /></p>
</form>
<div id="host"><%= host %></div>
<div id="id"><%= id %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
