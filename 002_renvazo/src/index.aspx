<%@ Page Language="C#" Inherits="renvazo.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title><meta name="keywords" content="<%= sitekeyword %>" /><meta name="description" content="<%= sitedescription %>" /></head>
<body>
<p><a href="index.aspx">首页</a> | <a href="login.aspx">登录</a> | <a href="my/register.aspx">注册</a> | <a href="shopbag.aspx">购物篮</a> | <a href="domain/index.aspx">域名</a> | <a href="domain/whois.aspx">whois</a> | <a href="webhost/index.aspx">自定义主机</a> | <a href="webhost/hoststyle.aspx">主机套餐</a> | <a href="webhost/database.aspx">数据库</a> | <a href="webhost/host.aspx">服务器</a> | <a href="webmail/index.aspx">邮局</a> | <a href="news/index.aspx">新闻</a> | <a href="service/index.aspx">客户服务</a> | <a href="reseller/index.aspx">代理</a> | <a href="pay/index.aspx">充值</a> | <a href="logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<form id="form1" runat="server">
<div id="userinfo"><%= userinfo %></div>
<% if (userinfo == "") { %>
<div id="loginbox">
<p>用户名: <input id="username" type="text" /></p>
<p>密码: <input id="password" type="password" /></p>
<p>验证码: <input id="codenum" type="text" size="6" /> <img id="codeimg" src="code.aspx" alt="code" onclick="this.src='code.aspx?'+new Date().getTime();" /></p>
<input type="button" value="登录" onclick="login();" />
</div>
<% } %>
<div id="result"></div>
<h3>最新新闻</h3>
<div id="news"></div>
</form>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
function $(id) { return document.getElementById(id); }
function login() {
  var r = soldenex.com.yiranajax.chklogin($('username').value, $('password').value, $('codenum').value);
  if (r.value == '1000') location.reload(); else { $('result').innerHTML = r.value || r.error; $('codeimg').onclick(); }
}
soldenex.com.yiranajax.getnews('', function (r) {
  var h = '', items = (r.value || '').split('|');
  for (var i = 0; i < items.length; i++) if (items[i] != '') { var n = items[i].split(','); h += '<a href="news/view.aspx?id=' + n[0] + '">' + n[1] + '</a><br />'; }
  $('news').innerHTML = h;
});
</script>
</body>
</html>
