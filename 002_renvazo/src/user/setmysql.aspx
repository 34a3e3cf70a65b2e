<%@ Page Language="C#" Inherits="renvazo.user.setmysql" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>数据库: <span id="dataname"><%= dataname %></span> 服务器: <span id="serverip"><%= serverip %></span> 大小: <span id="datasize"><%= datasize %></span>M</p>
<p>开通: <span id="starttime"><%= starttime %></span> 到期: <span id="endtime"><%= endtime %></span></p>
<p>新密码: <input id="newpass" type="password" /></p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<input type="button" value="修改密码" onclick="save()" />
<div id="result"></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function save() { var r = soldenex.com.yiranajax.editmysqlpass($('newpass').value, $('codenum').value); $('result').innerHTML = r.value || r.error; }
</script>
</body>
</html>
