<%@ Page Language="C#" Inherits="renvazo.user_mymail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>user/mymail.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
