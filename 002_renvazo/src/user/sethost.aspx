<%@ Page Language="C#" Inherits="renvazo.user_sethost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<p>账户: <span id="account"><%= account %></span> 站点: <span id="siteid"><%= siteid %></span> 最多绑定域名: <span id="maxdomain"><%= maxdomain %></span></p>
<form id="form1" runat="server">
<h3>域名绑定</h3>
<ul id="domains"></ul>
<p>域名: <input id="domain" /> 端口: <asp:DropDownList ID="siteport" runat="server" /> <input type="button" value="绑定" onclick="res(Y.binding($('domain').value, $('siteport').value, sid, 'add'))" /></p>
</form>
<h3>MIME</h3>
<ul id="mimes"></ul>
<p>扩展名: <input id="mimename" /> 类型: <input id="mimetype" /> <input type="button" value="添加" onclick="res(Y.addmime($('mimename').value, $('mimetype').value, sid))" /></p>
<h3>IP禁止 (每行一个)</h3>
<p><textarea id="ipden" rows="4" cols="30"></textarea> <input type="button" value="保存" onclick="res(Y.addipden($('ipden').value.replace(/\r?\n/g, '\r') || '0', sid))" /></p>
<h3>脚本映射</h3>
<ul id="scripts"></ul>
<p>扩展名: <input id="ext" /> 程序: <input id="filename" /> <input type="button" value="添加" onclick="res(Y.addscript($('ext').value, $('filename').value, sid))" /></p>
<div id="result"></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
var Y = soldenex.com.yiranajax, sid = '<%= siteid %>';
function $(id) { return document.getElementById(id); }
function rows(r, del) {
  var h = '';
  if (r.value) r.value.split('|').forEach(function (s) { if (s) h += '<li>' + s + ' <input type="button" value="删除" onclick="res(' + del + '(\'' + s.split(',')[0] + '\'))" /></li>'; });
  return h || r.error || '';
}
function unbind(d) { return Y.binding(d.split(':')[0], d.split(':')[1], sid, 'del'); }
function delmime(e) { return Y.delmime(e, sid); }
function delscript(e) { return Y.delscript(e, sid); }
function load() {
  $('domains').innerHTML = rows(Y.getdomain(sid), 'unbind');
  $('mimes').innerHTML = rows(Y.getmime(sid), 'delmime');
  $('scripts').innerHTML = rows(Y.getscript(sid), 'delscript');
  $('ipden').value = (Y.getipden(sid).value || '').replace(/;/g, '\n');
}
function res(r) { $('result').innerHTML = r.value || r.error; load(); }
load();
</script>
</body>
</html>
