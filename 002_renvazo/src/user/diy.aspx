<%@ Page Language="C#" Inherits="renvazo.user.myhost_diy" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>域名: <input id="domainname" /> 子目录: <input id="path" /></p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<input type="button" value="添加站点" onclick="add()" />
<div id="result"></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function add() {
  var r = soldenex.com.yiranajax.add_site($('domainname').value, $('path').value, $('codenum').value);
  $('result').innerHTML = r.value == '1000' ? '1000 <a href="myhost.aspx">站点列表</a>' : r.value || r.error;
}
</script>
</body>
</html>
