<%@ Page Language="C#" Inherits="renvazo.my.userloghost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>my/userloghost.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
