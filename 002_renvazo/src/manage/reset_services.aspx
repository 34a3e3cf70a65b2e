<%@ Page Language="C#" Inherits="renvazo.manage.reset_services" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>logpass: <input type="password" id="logpass" /> code: <input type="text" id="code" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<p>method: <select id="method"><option>restart</option><option>start</option><option>stop</option></select></p>
<p>Servername: <asp:DropDownList ID="Servername" runat="server" /> <input type="button" value="resetserver" onclick="show(soldenex.com.yiranajax.resetserver(v('Servername'), v('logpass'), v('code')))" /></p>
<p>IISname: <asp:DropDownList ID="IISname" runat="server" /> <input type="button" value="iisreset" onclick="show(soldenex.com.yiranajax.iisreset(v('IISname'), v('method'), v('logpass'), v('code')))" /></p>
<p>Mssqlname: <asp:DropDownList ID="Mssqlname" runat="server" /> <input type="button" value="MSSQLSERVER" onclick="show(soldenex.com.yiranajax.resetservice(v('Mssqlname'), this.value, v('method'), v('logpass'), v('code')))" /></p>
<p>Mysqlname: <asp:DropDownList ID="Mysqlname" runat="server" /> <input type="button" value="MySQL" onclick="show(soldenex.com.yiranajax.resetservice(v('Mysqlname'), this.value, v('method'), v('logpass'), v('code')))" /></p>
<p>Sername: <asp:DropDownList ID="Sername" runat="server" /> <select id="service"><option>MSFTPSVC</option><option>SMTPSVC</option></select> <input type="button" value="resetservice" onclick="show(soldenex.com.yiranajax.resetservice(v('Sername'), v('service'), v('method'), v('logpass'), v('code')))" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
