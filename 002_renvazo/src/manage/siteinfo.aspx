<%@ Page Language="C#" Inherits="renvazo.manage_siteinfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/siteinfo.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Sitename: <asp:TextBox ID="Sitename" runat="server" /></p>
<p>Sitekeyword: <asp:TextBox ID="Sitekeyword" runat="server" /></p>
<p>Sitedescription: <asp:TextBox ID="Sitedescription" runat="server" /></p>
<p>Sitemenu: <asp:TextBox ID="Sitemenu" runat="server" /></p>
<p>Sitecopyright: <asp:TextBox ID="Sitecopyright" runat="server" /></p>
<p>Smtpserver: <asp:TextBox ID="Smtpserver" runat="server" /></p>
<p>Smtpuser: <asp:TextBox ID="Smtpuser" runat="server" /></p>
<p>Mailname: <asp:TextBox ID="Mailname" runat="server" /></p>
<p>Smtppass: <asp:TextBox ID="Smtppass" runat="server" /></p>
<p>Sitedmenu: <asp:TextBox ID="Sitedmenu" runat="server" /></p>
<p>Sitecopdyright: <asp:TextBox ID="Sitecopdyright" runat="server" /></p>
<p>Resellerurl: <asp:TextBox ID="Resellerurl" runat="server" /></p>
<p>Resellercode: <asp:TextBox ID="Resellercode" runat="server" /></p>
<p>Reselleruser: <asp:TextBox ID="Reselleruser" runat="server" /></p>
<p>Resellerpass: <asp:TextBox ID="Resellerpass" runat="server" /></p>
</form>
</body>
</html>
