<%@ Page Language="C#" Inherits="renvazo.manage_question_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="Questionlist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
<p>Question: <asp:TextBox ID="Question" runat="server" /></p>
<p>Classname: <asp:DropDownList ID="Classname" runat="server" /></p>
<p>Answer: <asp:TextBox ID="Answer" runat="server" /></p>
</form>
<div id="pagenow"><%= pagenow %></div>
<div id="pagecount"><%= pagecount %></div>
<div id="pagelist"><%= pagelist %></div>
<div id="totalquestion"><%= totalquestion %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
