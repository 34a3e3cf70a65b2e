<%@ Page Language="C#" Inherits="renvazo.manage_server_edit" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Servername: <asp:TextBox ID="Servername" runat="server" /></p>
<p>Serverip: <asp:TextBox ID="Serverip" runat="server" /></p>
<p>Serverport: <asp:TextBox ID="Serverport" runat="server" /></p>
<p>Serverpass: <asp:TextBox ID="Serverpass" runat="server" /></p>
<p>Serverpath: <asp:TextBox ID="Serverpath" runat="server" /></p>
<p>Sitepool (sites per pool, 0: a pool per site): <asp:TextBox ID="Sitepool" runat="server" /></p>
<p>Domain: <asp:TextBox ID="Domain" runat="server" /></p>
<p>Siteport: <asp:TextBox ID="Siteport" runat="server" /></p>
<p>host: <label><input type="checkbox" name="host" value="htm" />htm</label> <label><input type="checkbox" name="host" value="asp" />asp</label> <label><input type="checkbox" name="host" value="aspx" />aspx</label> <label><input type="checkbox" name="host" value="php" />php</label></p>
<input type="button" value="editserver" onclick="if (show(soldenex.com.yiranajax.editserver(v('Servername'), v('Serverip'), v('Serverport'), v('Serverpass'), v('Serverpath'), v('Sitepool'), v('Domain'), v('Siteport'), hosts().replace(/,$/, ''), <%= id %>))) window.top.yclose();" />
</form>
<script type="text/javascript">
function hosts() { var r = '', hs = document.getElementsByName('host'); for (var i = 0; i < hs.length; i++) if (hs[i].checked) r += hs[i].value + ','; return r; }
var hs = document.getElementsByName('host');
for (var i = 0; i < hs.length; i++) hs[i].checked = (',<%= host %>,').indexOf(',' + hs[i].value + ',') > -1;
</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
