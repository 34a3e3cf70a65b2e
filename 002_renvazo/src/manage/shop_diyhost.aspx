<%@ Page Language="C#" Inherits="renvazo.manage_shop_diyhost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/shop_diyhost.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Diyinfo: <asp:TextBox ID="Diyinfo" runat="server" /></p>
<asp:Button ID="Savediyhost" runat="server" Text="Savediyhost" OnClick="Savediyhost_Click" />
</form>
</body>
</html>
