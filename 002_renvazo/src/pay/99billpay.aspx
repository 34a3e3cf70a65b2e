<%@ Page Language="C#" Inherits="renvazo.pay_99billpay" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>pay/99billpay.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
