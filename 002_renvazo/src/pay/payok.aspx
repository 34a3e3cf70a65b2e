<%@ Page Language="C#" Inherits="renvazo.pay_payok" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>pay/payok.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
<div id="username"><%= username %></div>
</body>
</html>
