<%@ Page Language="C#" Inherits="renvazo.my_reseller_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>my/reseller_manage.aspx</title></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Resellerlist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
<p>Username: <asp:TextBox ID="Username" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<asp:Button ID="AddReseller" runat="server" Text="AddReseller" OnClick="AddReseller_Click" />
</form>
</body>
</html>
