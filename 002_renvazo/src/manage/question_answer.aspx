<%@ Page Language="C#" Inherits="renvazo.manage_question_answer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>用户名: <asp:TextBox ID="Username" runat="server" /></p>
<p>问题: <asp:TextBox ID="Question" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></p>
<p>类别: <asp:DropDownList ID="Classname" runat="server" /></p>
<p>回答: <asp:TextBox ID="Answer" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
<p><button type="button" onclick="show(A().manage_editfaq(v('Username'), v('Question'), v('Classname'), v('Answer'), '<%= id %>'))">保存</button></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
