<%@ Page Language="C#" Inherits="renvazo.my_myquestion" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="Myquestionlist" runat="server"><ItemTemplate><tr><td><%# getstatus(Eval("answer").ToString()) %></td><td><%# Eval("classname") %></td><td><%# Eval("question") %></td><td><%# Eval("info") %></td><td><%# Eval("addtime") %></td><td><a href="myquestion.aspx?del=yes&amp;qid=<%# Eval("id") %>">删除</a></td></tr><tr><td></td><td>回复:</td><td colspan="4"><%# Eval("answer") %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="total"><%= total %></span> 个问题</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
