<%@ Page Language="C#" Inherits="renvazo.manage_question_answer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>manage/question_answer.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Username: <asp:TextBox ID="Username" runat="server" /></p>
<p>Question: <asp:TextBox ID="Question" runat="server" /></p>
<p>Classname: <asp:DropDownList ID="Classname" runat="server" /></p>
<p>Answer: <asp:TextBox ID="Answer" runat="server" /></p>
</form>
<div id="id"><%= id %></div>
</body>
</html>
