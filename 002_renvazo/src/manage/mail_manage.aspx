<%@ Page Language="C#" Inherits="renvazo.manage_mail_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>账户</th><th>用户名</th><th>服务器IP</th><th>邮件域名</th><th>大小(MB)</th><th>邮箱数</th><th>开通</th><th>到期</th><th></th></tr>
<asp:Repeater ID="Maillist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="m" value="<%# Eval("account") %>" /></td><td><%# Eval("account") %></td><td><%# Eval("username") %></td><td><%# Eval("serverip") %></td><td><%# Eval("maildomain") %></td><td><%# Eval("mailsize") %></td><td><%# Eval("maxmail") %></td><td><%# Eval("starttime") %></td><td><%# Eval("endtime") %></td><td><a href="mail_push.aspx?id=<%# Eval("id") %>">转移</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalmail"><%= totalmail %></span> 个, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p>验证码 <input id="codenum" size="5" /> <img src="../code.aspx" alt="" /> <button type="button" onclick="show(A().manage_delmail(sel('m'), v('codenum')))">删除选中</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
