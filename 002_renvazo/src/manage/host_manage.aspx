<%@ Page Language="C#" Inherits="renvazo.manage_host_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>账户</th><th>用户名</th><th>空间(MB)</th><th>服务器</th><th>IP</th><th>域名数</th><th>站点数</th><th>IIS数</th><th>CPU</th><th>类型</th><th>进程池</th><th>开通</th><th>到期</th><th></th></tr>
<asp:Repeater ID="Hostlist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="h" value="<%# Eval("account") %>" /></td><td><%# Eval("account") %></td><td><%# Eval("username") %></td><td><%# Eval("websize") %></td><td><%# getservername(Eval("serverip").ToString(), Eval("webroot").ToString()) %></td><td><%# Eval("serverip") %></td><td><%# Eval("maxdomain") %></td><td><%# Eval("maxsite") %></td><td><%# Eval("maxiis") %></td><td><%# Eval("maxcpu") %></td><td><%# Eval("host") %></td><td><%# Eval("poolname") %></td><td><%# Eval("starttime") %></td><td><%# Eval("endtime") %></td>
<td><a href="host_manageset.aspx?id=<%# Eval("id") %>">设置</a> <a href="host_push.aspx?id=<%# Eval("id") %>">转移</a> <a href="sysloghost.aspx?username=<%# Server.UrlEncode(Eval("account").ToString()) %>&amp;password=<%# Server.UrlEncode(Eval("password").ToString()) %>&amp;logtype=host">登录</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalhost"><%= totalhost %></span> 个主机, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p>验证码 <input id="codenum" size="5" /> <img src="../code.aspx" alt="" /> <button type="button" onclick="show(A().manage_delhost(sel('h'), v('codenum')))">删除选中</button> <button type="button" onclick="show(A().manage_backuphost(sel('h'), v('codenum')))">备份选中</button></p>
<p>手工添加主机: 服务器ID <input id="a_server" size="3" /> 用户名 <input id="a_user" /> 账户 <input id="a_acc" /> 密码 <input id="a_pass" /> 空间(MB) <input id="a_size" size="5" /> 域名 <input id="a_domain" />
 域名数 <input id="a_maxdomain" size="3" /> 站点数 <input id="a_maxsite" size="3" /> IIS数 <input id="a_maxiis" size="3" /> CPU <input id="a_maxcpu" size="3" /> 类型 (逗号分隔) <input id="a_host" /> 到期 <input id="a_end" />
 <button type="button" onclick="show(A().set_addhost(v('a_server'), v('a_user'), v('a_acc'), v('a_pass'), v('a_size'), v('a_domain'), v('a_maxdomain'), v('a_maxsite'), v('a_maxiis'), v('a_maxcpu'), v('a_host') + ',', v('a_end')))">添加</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
