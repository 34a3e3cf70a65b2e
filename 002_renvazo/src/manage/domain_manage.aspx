<%@ Page Language="C#" Inherits="renvazo.manage_domain_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>域名</th><th>用户名</th><th>注册商</th><th>注册</th><th>到期</th><th></th></tr>
<asp:Repeater ID="Domainlist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="dm" value="<%# Eval("sld") %>.<%# Eval("tld") %>" /></td><td><%# Eval("sld") %>.<%# Eval("tld") %></td><td><%# Eval("username") %></td><td><%# Eval("domainapi") %></td><td><%# Eval("regtime") %></td><td><%# Eval("endtime") %></td><td><a href="domain_push.aspx?id=<%# Eval("id") %>">转移</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totaldomain"><%= totaldomain %></span> 个, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p>验证码 <input id="codenum" size="5" /> <img src="../code.aspx" alt="" /> <button type="button" onclick="show(A().manage_deldomain(sel('dm'), v('codenum')))">删除选中</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
