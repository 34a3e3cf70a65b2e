<%@ Page Language="C#" Inherits="renvazo.manage_shop_price" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/shop_price.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Salesprice: <asp:TextBox ID="Salesprice" runat="server" /></p>
<p>Vipprice: <asp:TextBox ID="Vipprice" runat="server" /></p>
<p>Advprice: <asp:TextBox ID="Advprice" runat="server" /></p>
</form>
</body>
</html>
