<%@ Page Language="C#" Inherits="renvazo.manage.set_myserver" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Servername: <asp:DropDownList ID="Servername" runat="server" /></p>
<p>Hostuser: <asp:DropDownList ID="Hostuser" runat="server" /></p>
<p>Serverdate: <asp:TextBox ID="Serverdate" runat="server" /></p>
<p>Account: <asp:TextBox ID="Account" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Repassword: <asp:TextBox ID="Repassword" runat="server" /></p>
<p>Websize: <asp:TextBox ID="Websize" runat="server" /></p>
<p>Domainame: <asp:TextBox ID="Domainame" runat="server" /></p>
<p>Maxdomain: <asp:TextBox ID="Maxdomain" runat="server" /></p>
<p>Maxsite: <asp:TextBox ID="Maxsite" runat="server" /></p>
<p>Maxiis: <asp:TextBox ID="Maxiis" runat="server" /></p>
<p>Maxcpu: <asp:TextBox ID="Maxcpu" runat="server" /></p>
<p>Dataserver: <asp:DropDownList ID="Dataserver" runat="server" /></p>
<p>Datauser: <asp:DropDownList ID="Datauser" runat="server" /></p>
<p>Datadate: <asp:TextBox ID="Datadate" runat="server" /></p>
<p>Dataname: <asp:TextBox ID="Dataname" runat="server" /></p>
<p>Datapass: <asp:TextBox ID="Datapass" runat="server" /></p>
<p>Redatapass: <asp:TextBox ID="Redatapass" runat="server" /></p>
<p>Datasize: <asp:TextBox ID="Datasize" runat="server" /></p>
<p>Editserverip: <asp:DropDownList ID="Editserverip" runat="server" /></p>
<p>Iisserver: <asp:DropDownList ID="Iisserver" runat="server" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
