<%@ Page Language="C#" Inherits="renvazo.manage_admin_login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/admin_login.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Username: <asp:TextBox ID="Username" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Codenum: <asp:TextBox ID="Codenum" runat="server" /></p>
<asp:Button ID="adminlogin" runat="server" Text="adminlogin" OnClick="adminlogin_Click" />
<p>Ver: <asp:Label ID="Ver" runat="server" /></p>
</form>
</body>
</html>
