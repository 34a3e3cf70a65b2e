<%@ Page Language="C#" Inherits="renvazo.pay_cbpay" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>pay/cbpay.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
