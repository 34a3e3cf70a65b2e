<%@ Page Language="C#" Inherits="renvazo.manage_question_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>用户名</th><th>类别</th><th>问题</th><th>说明</th><th>回答</th><th>状态</th><th>时间</th><th></th></tr>
<asp:Repeater ID="Questionlist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="q" value="<%# Eval("id") %>" /></td><td><%# Eval("username") %></td><td><%# Eval("classname") %></td><td><%# Eval("question") %></td><td><%# Eval("info") %></td><td><%# Eval("answer") %></td><td><%# getstatus(Eval("answer").ToString()) %></td><td><%# Eval("addtime") %></td><td><a href="question_answer.aspx?id=<%# Eval("id") %>">回答/编辑</a></td></tr></ItemTemplate></asp:Repeater>
</table>
<p>共 <span id="totalquestion"><%= totalquestion %></span> 条, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p><button type="button" onclick="show(A().manage_delfaq(sel('q')))">删除选中</button></p>
<p>添加常见问题: 问题 <asp:TextBox ID="Question" runat="server" /> 类别 <asp:DropDownList ID="Classname" runat="server" /></p>
<p>回答: <asp:TextBox ID="Answer" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
<p><button type="button" onclick="show(A().manage_addfaq(v('Question'), v('Classname'), v('Answer')))">添加</button></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
