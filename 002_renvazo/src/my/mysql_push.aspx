<%@ Page Language="C#" Inherits="renvazo.my.mysql_push" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>my/mysql_push.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
