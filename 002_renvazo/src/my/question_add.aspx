<%@ Page Language="C#" Inherits="renvazo.my_question_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Qtype: <asp:DropDownList ID="Qtype" runat="server" /></p>
<p>Question: <asp:TextBox ID="Question" runat="server" /></p>
<p>Questinfo: <asp:TextBox ID="Questinfo" runat="server" /></p>
</form>
<div id="userinfo"><%= userinfo %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
