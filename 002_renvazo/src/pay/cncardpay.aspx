<%@ Page Language="C#" Inherits="renvazo.pay_cncardpay" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>pay/cncardpay.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
