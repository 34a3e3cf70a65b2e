<%@ Page Language="C#" Inherits="renvazo.webmail_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>webmail/index.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
