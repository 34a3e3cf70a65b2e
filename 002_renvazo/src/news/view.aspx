<%@ Page Language="C#" Inherits="renvazo.news.view" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<div id="userinfo"><%= userinfo %></div>
<form id="form1" runat="server">
<h2 id="newstitle"><%= newstitle %></h2>
<p>[<a href="index.aspx?keyword=<%= Server.UrlEncode(newstype ?? "") %>" id="newstype"><%= newstype %></a>] <span id="addtime"><%= addtime %></span></p>
<div id="newsinfo"><%= newsinfo %></div>
</form>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
</script>
</body>
</html>
