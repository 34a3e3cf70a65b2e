<%@ Page Language="C#" Inherits="renvazo.login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="index.aspx">首页</a> | <a href="login.aspx">登录</a> | <a href="my/register.aspx">注册</a> | <a href="shopbag.aspx">购物篮</a> | <a href="domain/index.aspx">域名</a> | <a href="domain/whois.aspx">whois</a> | <a href="webhost/index.aspx">自定义主机</a> | <a href="webhost/hoststyle.aspx">主机套餐</a> | <a href="webhost/database.aspx">数据库</a> | <a href="webhost/host.aspx">服务器</a> | <a href="webmail/index.aspx">邮局</a> | <a href="news/index.aspx">新闻</a> | <a href="service/index.aspx">客户服务</a> | <a href="reseller/index.aspx">代理</a> | <a href="pay/index.aspx">充值</a> | <a href="logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<form id="form1" runat="server">
<p>用户名: <asp:TextBox ID="Yusername" runat="server" /></p>
<p>密码: <asp:TextBox ID="Ypassword" runat="server" TextMode="Password" /></p>
<p>验证码: <asp:TextBox ID="Ycodenum" runat="server" /> <img id="codeimg" src="code.aspx" alt="code" onclick="this.src='code.aspx?'+new Date().getTime();" /></p>
<p><asp:CheckBox ID="Remember" runat="server" /> 记住用户名</p>
<input type="button" value="登录" onclick="login();" />
</form>
<div id="errinfo"><%= errinfo %></div>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function login() {
  var r = renvazo.login.mylogin($('Yusername').value, $('Ypassword').value, $('Remember').checked ? 'yes' : 'no', $('Ycodenum').value);
  if (r.value && r.value.substring(0, 4) == '1000') location.href = r.value.substring(4); else { $('errinfo').innerHTML = r.value || r.error; $('codeimg').onclick(); }
}
</script>
</body>
</html>
