<%@ Page Language="C#" Inherits="renvazo.manage.site_manage" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form method="get" action="">poolname: <input type="text" name="keyword" /> serverip: <input type="text" name="serverip" /> <input type="submit" value="search" /></form>
<form id="form1" runat="server">
<asp:Repeater ID="Sitelist" runat="server"><HeaderTemplate><table border="1"><tr><th>siteid</th><th>domainname</th><th>username</th><th>account</th><th>poolname</th><th>serverip</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("siteid") %></td><td><%# Eval("domainname") %></td><td><%# Eval("username") %></td><td><%# Eval("account") %></td><td><%# Eval("poolname") %></td><td><%# Eval("serverip") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate></asp:Repeater>
</form>
<p>page: <%= pagenow %></p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
