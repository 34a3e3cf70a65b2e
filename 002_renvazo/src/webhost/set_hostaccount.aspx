<%@ Page Language="C#" Inherits="renvazo.webhost_set_hostaccount" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<div id="userinfo"><%= userinfo %></div>
<h3 id="name"><%= name %></h3>
<form id="form1" runat="server">
<input type="hidden" id="serverid" name="serverid" value="<%= serverid %>" />
<p>服务器: <asp:Label ID="Servername" runat="server" /></p>
<p>主机账户: <asp:TextBox ID="Account" runat="server" onblur="chkaccount();" /> <span id="accountresult"></span></p>
<p>密码: <asp:TextBox ID="Password" runat="server" TextMode="Password" /></p>
<p>确认密码: <asp:TextBox ID="Repassword" runat="server" TextMode="Password" /></p>
<p>绑定域名: <asp:TextBox ID="Domain" runat="server" onblur="chkdomain();" /> <span id="domainresult"></span></p>
<asp:Button ID="saveaccount" runat="server" Text="放入购物篮" OnClick="saveaccount_Click" OnClientClick="return chkform();" />
</form>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
function $(id) { return document.getElementById(id); }
function chkaccount() {
  var r = soldenex.com.yiranajax.chkhostaccount($('Account').value);
  $('accountresult').innerHTML = r.value ? '可以使用' : '账户已存在或不可用';
  return r.value;
}
function chkdomain() {
  var r = soldenex.com.yiranajax.chkhostdomain($('serverid').value, $('Domain').value);
  $('domainresult').innerHTML = r.value == '1000' ? '可以绑定' : (r.value || r.error);
  return r.value == '1000';
}
function chkform() {
  if ($('Password').value == '' || $('Password').value != $('Repassword').value) { alert('两次密码不一致'); return false; }
  return chkaccount() && chkdomain();
}
</script>
</body>
</html>
