<%@ Page Language="C#" Inherits="renvazo.user.myrar" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>站点: <span id="siteid"><%= siteid %></span></p>
<p>路径 (主机目录下, 如 web\images 或 web\images.zip): <input id="path" /></p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<input type="button" value="压缩目录" onclick="rar('rar')" /> <input type="button" value="解压文件" onclick="rar('unrar')" />
<div id="result"></div>
<p><a href="sethostdir.aspx">查看目录</a></p>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function rar(m) { var r = soldenex.com.yiranajax.rar($('path').value, m, $('codenum').value); $('result').innerHTML = r.value || r.error; }
</script>
</body>
</html>
