<%@ Page Language="C#" Inherits="renvazo.manage.sendsms" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/sms.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
