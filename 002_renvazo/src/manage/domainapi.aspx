<%@ Page Language="C#" Inherits="renvazo.manage_domainapi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/domainapi.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
