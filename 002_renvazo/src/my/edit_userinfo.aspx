<%@ Page Language="C#" Inherits="renvazo.my_edit_userinfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Useremail: <asp:TextBox ID="Useremail" runat="server" /></p>
<p>Question: <asp:DropDownList ID="Question" runat="server" /></p>
<p>Answer: <asp:TextBox ID="Answer" runat="server" /></p>
<p>Province: <asp:DropDownList ID="Province" runat="server" /></p>
<p>Address: <asp:TextBox ID="Address" runat="server" /></p>
<p>Tel: <asp:TextBox ID="Tel" runat="server" /></p>
<p>QQ: <asp:TextBox ID="QQ" runat="server" /></p>
</form>
<div id="username"><%= username %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
