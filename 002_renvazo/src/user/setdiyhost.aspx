<%@ Page Language="C#" Inherits="renvazo.user_setdiyhost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>user/setdiyhost.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
