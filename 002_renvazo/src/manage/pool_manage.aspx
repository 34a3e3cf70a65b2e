<%@ Page Language="C#" Inherits="renvazo.manage.pool_manage" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form method="get" action="">keyword: <input type="text" name="keyword" /> serverip: <input type="text" name="serverip" /> <input type="submit" value="search" /></form>
<form id="form1" runat="server">
<asp:Repeater ID="Poollist" runat="server"><HeaderTemplate><table border="1"><tr><th>poolname</th><th>maxcpu</th><th>serverip</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("poolname") %></td><td><%# Eval("maxcpu") %></td><td><%# Eval("serverip") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate></asp:Repeater>
</form>
<p>total: <span id="totalpool"><%= totalpool %></span> page: <%= pagenow %></p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
