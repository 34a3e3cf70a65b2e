<%@ Page Language="C#" Inherits="renvazo.manage.sendemail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/sendemail.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
