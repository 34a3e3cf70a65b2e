<%@ Page Language="C#" Inherits="renvazo.my_register" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Username: <asp:TextBox ID="Username" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Repassword: <asp:TextBox ID="Repassword" runat="server" /></p>
<p>Useremail: <asp:TextBox ID="Useremail" runat="server" /></p>
<p>Question: <asp:DropDownList ID="Question" runat="server" /></p>
<p>Answer: <asp:TextBox ID="Answer" runat="server" /></p>
<p>Province: <asp:DropDownList ID="Province" runat="server" /></p>
<p>Address: <asp:TextBox ID="Address" runat="server" /></p>
<p>Tel: <asp:TextBox ID="Tel" runat="server" /></p>
<p>QQ: <asp:TextBox ID="QQ" runat="server" /></p>
<p>Codenum: <asp:TextBox ID="Codenum" runat="server" /></p>
<asp:Button ID="reg" runat="server" Text="reg" OnClick="reg_Click" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
