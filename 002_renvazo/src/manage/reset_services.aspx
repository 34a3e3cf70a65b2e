<%@ Page Language="C#" Inherits="renvazo.manage.reset_services" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Servername: <asp:DropDownList ID="Servername" runat="server" /></p>
<p>IISname: <asp:DropDownList ID="IISname" runat="server" /></p>
<p>Mssqlname: <asp:DropDownList ID="Mssqlname" runat="server" /></p>
<p>Mysqlname: <asp:DropDownList ID="Mysqlname" runat="server" /></p>
<p>Sername: <asp:DropDownList ID="Sername" runat="server" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
