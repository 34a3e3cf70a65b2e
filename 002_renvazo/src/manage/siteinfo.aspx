<%@ Page Language="C#" Inherits="renvazo.manage_siteinfo" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>siteinfo</title></head>
<body>
<m:links runat="server" />
<form id="form1" runat="server">
<p>Sitename: <asp:TextBox ID="Sitename" runat="server" /></p>
<p>Sitekeyword: <asp:TextBox ID="Sitekeyword" runat="server" /></p>
<p>Sitedescription: <asp:TextBox ID="Sitedescription" runat="server" /></p>
<p>Sitemenu: <asp:TextBox ID="Sitemenu" runat="server" TextMode="MultiLine" /></p>
<p>Sitecopyright: <asp:TextBox ID="Sitecopyright" runat="server" TextMode="MultiLine" /></p>
<asp:Button ID="Savesiteinfo" runat="server" Text="Savesiteinfo" OnClick="Savesiteinfo_Click" />
<p>Mailname: <asp:TextBox ID="Mailname" runat="server" /></p>
<p>Smtpserver: <asp:TextBox ID="Smtpserver" runat="server" /></p>
<p>Smtpuser: <asp:TextBox ID="Smtpuser" runat="server" /></p>
<p>Smtppass: <asp:TextBox ID="Smtppass" runat="server" /></p>
<input type="button" value="savesmtpinfo" onclick="show(soldenex.com.yiranajax.savesmtpinfo(v('Mailname'), v('Smtpserver'), v('Smtpuser'), v('Smtppass')))" />
<p>Smsuser: <asp:TextBox ID="Smsuser" runat="server" /></p>
<p>Smspass: <asp:TextBox ID="Smspass" runat="server" /></p>
<input type="button" value="savesmsinfo" onclick="show(soldenex.com.yiranajax.savesmsinfo(v('Smsuser'), v('Smspass')))" />
<p>sales: <select id="sales"><option value="yes">yes</option><option value="no">no</option></select></p>
<p>Resellerurl: <asp:TextBox ID="Resellerurl" runat="server" /></p>
<p>Resellercode: <asp:TextBox ID="Resellercode" runat="server" /></p>
<p>Reselleruser: <asp:TextBox ID="Reselleruser" runat="server" /></p>
<p>Resellerpass: <asp:TextBox ID="Resellerpass" runat="server" /></p>
<input type="button" value="setsales" onclick="show(soldenex.com.yiranajax.setsales(v('sales'), v('Resellerurl'), v('Resellercode'), v('Reselleruser'), v('Resellerpass')))" />
<input type="button" value="testreseller" onclick="show(soldenex.com.yiranajax.testreseller())" />
</form>
<script type="text/javascript">$('sales').value = soldenex.com.yiranajax.issales().value ? 'yes' : 'no';</script>
</body>
</html>
