<%@ Page Language="C#" Inherits="renvazo.my.mail_push" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>my/mail_push.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
