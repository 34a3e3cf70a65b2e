<%@ Page Language="C#" Inherits="renvazo._Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Default.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
