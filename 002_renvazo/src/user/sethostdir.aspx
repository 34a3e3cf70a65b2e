<%@ Page Language="C#" Inherits="renvazo.user.sethostdir" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<h3>目录: <span id="path"></span> <input type="button" value="上级" onclick="go(p.substring(0, p.lastIndexOf('|')))" /></h3>
<ul id="dirs"></ul>
<ul id="files"></ul>
<p>权限: IIS <select id="iis"><option>read</option><option>readwrite</option><option>script</option></select>
用户 <select id="users"><option>read</option><option>modify</option><option>full</option></select> (点目录后的"设置权限")</p>
<h3>FTP密码</h3>
<p>新密码: <input id="password" type="password" /> <input type="button" value="修改" onclick="res(Y.edithostpass($('password').value, $('codenum').value))" /></p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<div id="result"></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
var Y = soldenex.com.yiranajax, p = '';
function $(id) { return document.getElementById(id); }
function res(r) { $('result').innerHTML = r.value || r.error; }
function setdir(d) { res(Y.setdir(p + '|' + d, $('iis').value, $('users').value, 'set', $('codenum').value)); }
function go(path) {
  p = path; $('path').innerHTML = p.replace(/\|/g, '\\') || '\\';
  var h = '', d = Y.getuserdir(p), f = Y.getuserfile(p);
  if (d.value) d.value.split('|').forEach(function (n) { h += '<li><a href="javascript:go(p+\'|' + n + '\')">' + n + '</a> <input type="button" value="设置权限" onclick="setdir(\'' + n + '\')" /></li>'; });
  $('dirs').innerHTML = h || d.error || ''; h = '';
  if (f.value) f.value.split('|').forEach(function (n) { h += '<li>' + n + '</li>'; });
  $('files').innerHTML = h || f.error || '';
}
go('');
</script>
</body>
</html>
