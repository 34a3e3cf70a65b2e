<%@ Page Language="C#" Inherits="renvazo.pay_alipay" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>pay/alipay.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
