<%@ Page Language="C#" Inherits="renvazo.manage_server_add" %>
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
<input type="button" value="addserver" onclick="if (show(soldenex.com.yiranajax.addserver(v('Servername'), v('Serverip'), v('Serverport'), v('Serverpass'), v('Serverpath'), v('Sitepool'), v('Domain'), v('Siteport'), hosts().replace(/,$/, ''))) == '1000') yclose();" />
<asp:Repeater ID="Serverlist" runat="server"><HeaderTemplate><table border="1"><tr><th>servername</th><th>serverip</th><th>serverport</th><th>serverpath</th><th>sitepool</th><th>domainname</th><th>siteport</th><th>host</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("servername") %></td><td><%# Eval("serverip") %></td><td><%# Eval("serverport") %></td><td><%# Eval("serverpath") %></td><td><%# showpool(Eval("sitepool").ToString()) %></td><td><%# Eval("domainname") %></td><td><%# Eval("siteport") %></td><td><%# Eval("host") %></td>
<td><a href="javascript:void show(soldenex.com.yiranajax.testserver('<%# Eval("serverip") %>'))">test</a> <a href="server_edit.aspx?id=<%# Eval("id") %>" target="yiframe">edit</a> <a href="server_add.aspx?del=yes&amp;id=<%# Eval("id") %>&amp;key=<%# Api.md5(Session.SessionID) %>">del</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate></asp:Repeater>
<p>Editserverip: <asp:DropDownList ID="Editserverip" runat="server" /> newip: <input type="text" id="newip" /> code: <input type="text" id="code" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" />
<input type="button" value="changeserverip" onclick="if (show(soldenex.com.yiranajax.changeserverip(v('Editserverip'), v('newip'), v('code'))) == '1000') yclose();" /></p>
</form>
<iframe name="yiframe" width="600" height="500"></iframe>
<script type="text/javascript">function hosts() { var r = '', hs = document.getElementsByName('host'); for (var i = 0; i < hs.length; i++) if (hs[i].checked) r += hs[i].value + ','; return r; }</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
