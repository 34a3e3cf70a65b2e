<%@ Page Language="C#" Inherits="renvazo.manage_host_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/host_search.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
