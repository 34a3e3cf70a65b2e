<%@ Page Language="C#" Inherits="renvazo.user_mymail_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加邮箱</title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<form id="form1" runat="server">
</form>
<p>服务器: <span id="serverip"><%= serverip %></span></p>
<p>邮箱名: <input id="mailuser" /> 密码: <input id="mailpass" type="password" /> 空间: <input id="mailsize" />M</p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<input type="button" value="添加" onclick="add()" />
<div id="result"></div>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function add() {
  var r = soldenex.com.yiranajax.addmailuser($('mailuser').value, $('mailpass').value, $('mailsize').value, $('codenum').value);
  $('result').innerHTML = r.value == '1000' ? '1000 <a href="mymail.aspx">邮箱列表</a>' : r.value || r.error;
}
</script>
</body>
</html>
