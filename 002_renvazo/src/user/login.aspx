<%@ Page Language="C#" Inherits="renvazo.user_login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>账户: <asp:TextBox ID="Account" runat="server" /></p>
<p>密码: <asp:TextBox ID="Password" runat="server" TextMode="Password" /></p>
<p>验证码: <asp:TextBox ID="Codenum" runat="server" /> <img id="codeimg" src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime()" /></p>
<p><asp:RadioButton ID="Host" GroupName="logtype" Checked="true" runat="server" /> 主机 <asp:RadioButton ID="Domain" GroupName="logtype" runat="server" /> 域名
<asp:RadioButton ID="Email" GroupName="logtype" runat="server" /> 邮局 <asp:RadioButton ID="Data" GroupName="logtype" runat="server" /> 数据库</p>
<asp:Button ID="Login" runat="server" Text="登录" OnClientClick="return login();" />
</form>
<div id="result"></div>
<div id="userinfo"><%= userinfo %></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function login() {
  var t = $('Domain').checked ? 'domain' : $('Email').checked ? 'mail' : $('Data').checked ? 'sql' : 'host';
  var r = soldenex.com.yiranajax.acclogin($('Account').value, $('Password').value, t, $('Codenum').value);
  if (r.value == '1000') location.href = 'index.aspx'; else { $('result').innerHTML = r.value || r.error; $('codeimg').onclick(); }
  return false;
}
</script>
</body>
</html>
