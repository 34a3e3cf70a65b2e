<%@ Page Language="C#" Inherits="renvazo.manage_shop_host" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Shopname: <asp:TextBox ID="Shopname" runat="server" /></p>
<p>Shopinfo: <asp:TextBox ID="Shopinfo" runat="server" /></p>
<p>Shopprice: <asp:TextBox ID="Shopprice" runat="server" /></p>
<p>Shopyear: <asp:TextBox ID="Shopyear" runat="server" /></p>
<p>Websize: <asp:TextBox ID="Websize" runat="server" /></p>
<p>Maxdomain: <asp:TextBox ID="Maxdomain" runat="server" /></p>
<p>Maxsite: <asp:TextBox ID="Maxsite" runat="server" /></p>
<p>Maxiis: <asp:TextBox ID="Maxiis" runat="server" /></p>
<p>Maxcpu: <asp:TextBox ID="Maxcpu" runat="server" /></p>
<p>Mssql: <asp:TextBox ID="Mssql" runat="server" /></p>
<p>Mysql: <asp:TextBox ID="Mysql" runat="server" /></p>
<p>Mailsize: <asp:TextBox ID="Mailsize" runat="server" /></p>
<p>Maxmail: <asp:TextBox ID="Maxmail" runat="server" /></p>
<asp:Button ID="shophost" runat="server" Text="shophost" OnClick="shophost_Click" />
<asp:Repeater ID="Hostlist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<div id="errinfo"><%= errinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
