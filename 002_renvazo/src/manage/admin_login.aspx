<%@ Page Language="C#" Inherits="renvazo.manage_admin_login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<form id="form1" runat="server">
<div id="loginmes"></div>
<p>Username: <asp:TextBox ID="Username" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" TextMode="Password" /></p>
<p>Codenum: <asp:TextBox ID="Codenum" runat="server" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<asp:Button ID="adminlogin" runat="server" Text="adminlogin" OnClick="adminlogin_Click" />
<p>Ver: <asp:Label ID="Ver" runat="server" /></p>
</form>
<script type="text/javascript">function yerrmes(id, m) { document.getElementById(id).innerHTML = m; }</script>
<%= errinfo %>
</body>
</html>
