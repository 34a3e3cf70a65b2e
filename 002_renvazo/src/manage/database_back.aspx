<%@ Page Language="C#" Inherits="renvazo.manage_database_back" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/database_back.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Serverip: <asp:DropDownList ID="Serverip" runat="server" /></p>
</form>
</body>
</html>
