<%@ Page Language="C#" Inherits="renvazo.webhost_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Yearnum: <asp:DropDownList ID="Yearnum" runat="server" /></p>
<p>Websize: <asp:DropDownList ID="Websize" runat="server" /></p>
<p>Host: <asp:DropDownList ID="Host" runat="server" /></p>
<p>Maxdomain: <asp:DropDownList ID="Maxdomain" runat="server" /></p>
<p>Maxsite: <asp:DropDownList ID="Maxsite" runat="server" /></p>
<p>Maxiis: <asp:DropDownList ID="Maxiis" runat="server" /></p>
<p>Maxcpu: <asp:DropDownList ID="Maxcpu" runat="server" /></p>
<p>Mssql: <asp:DropDownList ID="Mssql" runat="server" /></p>
<p>Mysql: <asp:DropDownList ID="Mysql" runat="server" /></p>
<p>Mailsize: <asp:DropDownList ID="Mailsize" runat="server" /></p>
<p>Maxmail: <asp:DropDownList ID="Maxmail" runat="server" /></p>
<asp:Button ID="buyhost" runat="server" Text="buyhost" OnClick="buyhost_Click" />
</form>
<div id="userinfo"><%= userinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
