<%@ Page Language="C#" Inherits="renvazo.manage.admin_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="Adminlist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
<p>Username: <asp:TextBox ID="Username" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Repassword: <asp:TextBox ID="Repassword" runat="server" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
