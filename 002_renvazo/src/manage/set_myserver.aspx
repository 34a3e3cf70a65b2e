<%@ Page Language="C#" Inherits="renvazo.manage.set_myserver" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Servername: <asp:DropDownList ID="Servername" runat="server" /></p>
<p>Hostuser: <asp:DropDownList ID="Hostuser" runat="server" /></p>
<p>Serverdate (end, yyyy-MM-dd): <asp:TextBox ID="Serverdate" runat="server" /></p>
<p>Account: <asp:TextBox ID="Account" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Repassword: <asp:TextBox ID="Repassword" runat="server" /></p>
<p>Websize (M): <asp:TextBox ID="Websize" runat="server" /></p>
<p>Domainame: <asp:TextBox ID="Domainame" runat="server" /></p>
<p>Maxdomain: <asp:TextBox ID="Maxdomain" runat="server" /></p>
<p>Maxsite: <asp:TextBox ID="Maxsite" runat="server" /></p>
<p>Maxiis: <asp:TextBox ID="Maxiis" runat="server" /></p>
<p>Maxcpu (%): <asp:TextBox ID="Maxcpu" runat="server" /></p>
<p>host: <label><input type="checkbox" name="host" value="htm" />htm</label> <label><input type="checkbox" name="host" value="asp" />asp</label> <label><input type="checkbox" name="host" value="aspx" />aspx</label> <label><input type="checkbox" name="host" value="php" />php</label></p>
<input type="button" value="set_addhost" onclick="if (v('Password') == v('Repassword')) show(soldenex.com.yiranajax.set_addhost(v('Servername'), v('Hostuser'), v('Account'), v('Password'), v('Websize'), v('Domainame'), v('Maxdomain'), v('Maxsite'), v('Maxiis'), v('Maxcpu'), hosts(), v('Serverdate')));" />
<p>datatype: <select id="datatype"><option>mssql</option><option>mysql</option></select></p>
<p>Dataserver: <asp:DropDownList ID="Dataserver" runat="server" /></p>
<p>Datauser: <asp:DropDownList ID="Datauser" runat="server" /></p>
<p>Datadate (end, yyyy-MM-dd): <asp:TextBox ID="Datadate" runat="server" /></p>
<p>Dataname: <asp:TextBox ID="Dataname" runat="server" /></p>
<p>Datapass: <asp:TextBox ID="Datapass" runat="server" /></p>
<p>Redatapass: <asp:TextBox ID="Redatapass" runat="server" /></p>
<p>Datasize (M): <asp:TextBox ID="Datasize" runat="server" /></p>
<input type="button" value="set_addsql" onclick="if (v('Datapass') == v('Redatapass')) show(soldenex.com.yiranajax.set_addsql(v('datatype'), v('Dataserver'), v('Datauser'), v('Dataname'), v('Datapass'), v('Datasize'), v('Datadate')));" />
</form>
<script type="text/javascript">function hosts() { var r = '', hs = document.getElementsByName('host'); for (var i = 0; i < hs.length; i++) if (hs[i].checked) r += hs[i].value + ','; return r; }</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
