<%@ Page Language="C#" Inherits="renvazo.login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Yusername: <asp:TextBox ID="Yusername" runat="server" /></p>
<p>Ypassword: <asp:TextBox ID="Ypassword" runat="server" /></p>
<p>Ycodenum: <asp:TextBox ID="Ycodenum" runat="server" /></p>
<p>Remember: <asp:CheckBox ID="Remember" runat="server" /></p>
</form>
<div id="errinfo"><%= errinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
