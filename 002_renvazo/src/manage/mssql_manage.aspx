<%@ Page Language="C#" Inherits="renvazo.manage_mssql_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>数据库</th><th>用户名</th><th>服务器IP</th><th>大小(MB)</th><th>添加</th><th>到期</th><th></th></tr>
<asp:Repeater ID="Mssqlist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="d" value="<%# Eval("dataname") %>" /></td><td><%# Eval("dataname") %></td><td><%# Eval("username") %></td><td><%# Eval("serverip") %></td><td><%# Eval("datasize") %></td><td><%# Eval("addtime") %></td><td><%# Eval("endtime") %></td><td><a href="mssql_push.aspx?id=<%# Eval("id") %>">转移</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalmssql"><%= totalmssql %></span> 个, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p>验证码 <input id="codenum" size="5" /> <img src="../code.aspx" alt="" /> <button type="button" onclick="show(A().manage_delmssql(sel('d'), v('codenum')))">删除选中</button></p>
<p>手工添加: 服务器ID <input id="a_server" size="3" /> 用户名 <input id="a_user" /> 数据库名 <input id="a_acc" /> 密码 <input id="a_pass" /> 大小(MB) <input id="a_size" size="5" /> 到期 <input id="a_end" />
 <button type="button" onclick="show(A().set_addsql('mssql', v('a_server'), v('a_user'), v('a_acc'), v('a_pass'), v('a_size'), v('a_end')))">添加</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
