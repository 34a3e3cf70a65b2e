<%@ Page Language="C#" Inherits="renvazo.reseller.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>reseller/index.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
