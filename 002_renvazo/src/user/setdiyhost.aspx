<%@ Page Language="C#" Inherits="renvazo.user_setdiyhost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>账户: <span id="account"><%= account %></span> 站点: <span id="siteid"><%= siteid %></span></p>
<h3>默认页 (每行一个)</h3>
<p><textarea id="indexpage" rows="4" cols="30"></textarea> <input type="button" value="保存" onclick="res(Y.setindexpage($('indexpage').value.replace(/\r?\n/g, '\r'), sid))" /></p>
<h3>错误页</h3>
<p>404: <input id="page404" /> 500: <input id="page500" /> <input type="button" value="保存" onclick="res(Y.seterrpage($('page404').value, $('page500').value, sid))" /></p>
<h3>日志</h3>
<p>状态: <span id="log"></span> <input type="button" value="开启" onclick="res(Y.setlog('start', sid))" /> <input type="button" value="关闭" onclick="res(Y.setlog('stop', sid))" /></p>
<h3>防盗链</h3>
<p>允许域名: <input id="passden" /> 转向: <input id="url" /> 图片: <input id="img" /> 下载: <input id="down" /> 名称: <input id="name" /> 时间: <input id="time" /> 状态: <span id="iisden"></span>
<input type="button" value="开启" onclick="den('start')" /> <input type="button" value="关闭" onclick="den('stop')" /></p>
<h3>站点目录</h3>
<p><input id="sitepath" /> <input type="button" value="保存" onclick="res(Y.setsitedir($('sitepath').value, 'set', sid))" /></p>
<div id="result"></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
var Y = soldenex.com.yiranajax, sid = '<%= siteid %>', dens = ['passden', 'url', 'img', 'down', 'name', 'time'];
function $(id) { return document.getElementById(id); }
function den(m) { res(Y.setiisden($('passden').value, $('url').value, $('img').value, $('down').value, $('name').value, $('time').value, m, sid)); }
function load() {
  $('indexpage').value = Y.setindexpage('get', sid).value || '';
  var e = (Y.seterrpage('get', '', sid).value || '|').split('|');
  $('page404').value = e[0]; $('page500').value = e[1];
  $('log').innerHTML = Y.setlog('get', sid).value || '';
  var d = (Y.setiisden('', '', '', '', '', '', 'get', sid).value || '').split('|');
  for (var i = 0; i < 6; i++) $(dens[i]).value = d[i] || '';
  $('iisden').innerHTML = d[6] || '';
  $('sitepath').value = Y.setsitedir('', 'get', sid).value || '';
}
function res(r) { $('result').innerHTML = r.value || r.error; load(); }
load();
</script>
</body>
</html>
