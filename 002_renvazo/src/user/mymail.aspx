<%@ Page Language="C#" Inherits="renvazo.user_mymail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>用户: <span id="username"><%= username %></span> 邮局: <span id="account"><%= account %></span> 服务器: <span id="servername"><%= servername %></span></p>
<p>域名: <span id="maildomain"><%= maildomain %></span> 空间: <span id="mailsize"><%= mailsize %></span>M 邮箱数: <span id="maxmail"><%= maxmail %></span></p>
<p>开通: <span id="starttime"><%= starttime %></span> 到期: <span id="endtime"><%= endtime %></span></p>
<h3>邮箱 <a href="mymail_add.aspx">添加</a></h3>
<ul id="mails"></ul>
<p>修改邮箱: 新密码 <input id="mailpass" /> 空间 <input id="newsize" />M (填好后点邮箱后的"修改", 验证码见下)</p>
<h3>修改邮局域名</h3>
<p>新域名: <input id="newdomain" /> 验证码: <input id="codenum" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" />
<input type="button" value="修改" onclick="editdomain()" /></p>
<div id="result"></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
var Y = soldenex.com.yiranajax;
function $(id) { return document.getElementById(id); }
function list() {
  var r = Y.getmailinfo(), h = '';
  if (r.value) r.value.split('|').forEach(function (s) {
    var f = s.split(',');
    if (s) h += '<li>' + f[0] + '@' + $('maildomain').innerHTML + ' ' + f[2] + 'M <input type="button" value="删除" onclick="del(\'' + f[0] + '\')" /> <input type="button" value="修改" onclick="edit(\'' + f[0] + '\')" /></li>';
  });
  $('mails').innerHTML = h || r.error || '';
}
function del(u) { var r = Y.delmailuser(u); $('result').innerHTML = r.value ? '1000' : r.error || '删除失败'; list(); }
function edit(u) {
  var r = Y.editmailuser(u, $('mailpass').value, $('newsize').value, $('codenum').value);
  $('result').innerHTML = r.value || r.error; list();
}
function editdomain() {
  var r = Y.editmaildomain($('newdomain').value, $('codenum').value);
  if (r.value == '1000') $('maildomain').innerHTML = $('newdomain').value;
  $('result').innerHTML = r.value || r.error; list();
}
list();
</script>
</body>
</html>
