<%@ Page Language="C#" Inherits="renvazo.my_myreseller" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Apiip: <asp:TextBox ID="Apiip" runat="server" /></p>
<p>Apicode: <asp:TextBox ID="Apicode" runat="server" /></p>
<p>Apistart: <asp:RadioButton ID="Apistart" runat="server" /></p>
<p>Apistop: <asp:RadioButton ID="Apistop" runat="server" /></p>
<asp:Button ID="SetApi" runat="server" Text="SetApi" OnClick="SetApi_Click" />
</form>
<div id="reseller"><%= reseller %></div>
<div id="apiurl"><%= apiurl %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
