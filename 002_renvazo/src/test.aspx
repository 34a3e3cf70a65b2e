<%@ Page Language="C#" Inherits="renvazo.test" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>test.aspx</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="g1" runat="server" />
</form>
</body>
</html>
