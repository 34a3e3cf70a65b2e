<%@ Page Language="C#" Inherits="renvazo.manage_host_manageset" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Websize: <asp:TextBox ID="Websize" runat="server" /></p>
<p>Newpass: <asp:TextBox ID="Newpass" runat="server" /></p>
<p>Endtime: <asp:TextBox ID="Endtime" runat="server" /></p>
<p>Dnsuser: <asp:TextBox ID="Dnsuser" runat="server" /></p>
<p>Dnspass: <asp:TextBox ID="Dnspass" runat="server" /></p>
<p>Dnstld: <asp:TextBox ID="Dnstld" runat="server" /></p>
<p>Maxdomain: <asp:TextBox ID="Maxdomain" runat="server" /></p>
<p>Maxsite: <asp:TextBox ID="Maxsite" runat="server" /></p>
<p>Maxiis: <asp:TextBox ID="Maxiis" runat="server" /></p>
<p>Maxwidth: <asp:TextBox ID="Maxwidth" runat="server" /></p>
<p>Maxcpu: <asp:TextBox ID="Maxcpu" runat="server" /></p>
</form>
<div id="username"><%= username %></div>
<div id="account"><%= account %></div>
<div id="starttime"><%= starttime %></div>
<div id="host"><%= host %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
