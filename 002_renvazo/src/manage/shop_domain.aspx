<%@ Page Language="C#" Inherits="renvazo.manage_shop_domain" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/shop_domain.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Shopname: <asp:TextBox ID="Shopname" runat="server" /></p>
<p>Domaintype: <asp:DropDownList ID="Domaintype" runat="server" /></p>
<p>Domaininfo: <asp:TextBox ID="Domaininfo" runat="server" /></p>
<p>Domainprice: <asp:TextBox ID="Domainprice" runat="server" /></p>
<asp:Button ID="Saveshop" runat="server" Text="Saveshop" OnClick="Saveshop_Click" />
<asp:Repeater ID="Domlist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
</body>
</html>
