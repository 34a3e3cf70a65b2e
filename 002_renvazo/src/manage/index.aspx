<%@ Page Language="C#" Inherits="renvazo.manage_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/index.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
