<%@ Page Language="C#" Inherits="renvazo.manage.sysloghost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/sysloghost.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
