<%@ Page Language="C#" Inherits="renvazo.manage_database_back" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Serverip: <asp:DropDownList ID="Serverip" runat="server" /> method: <select id="method"><option>mssql</option><option>mysql</option><option>all</option></select></p>
<p>code: <input type="text" id="code" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /> <input type="button" value="manage_backupsql" onclick="show(soldenex.com.yiranajax.manage_backupsql(v('Serverip'), v('method'), v('code')))" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
