<%@ Page Language="C#" Inherits="renvazo.user_mymail_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>user/mymail_add.aspx</title></head>
<body>
<form id="form1" runat="server">
</form>
<div id="serverip"><%= serverip %></div>
</body>
</html>
