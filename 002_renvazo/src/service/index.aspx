<%@ Page Language="C#" Inherits="renvazo.service.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<div id="userinfo"><%= userinfo %></div>
<form id="form1" runat="server">
<h3>常见问题 (共 <span id="total"><%= total %></span> 条)</h3>
<asp:Repeater ID="Serviceslist" runat="server"><ItemTemplate><div class="row"><h4>[<%# Eval("classname") %>] <%# Eval("question") %></h4><p><%# Eval("answer") %></p></div></ItemTemplate></asp:Repeater>
</form>
<div id="pagelist"><%= pagelist %></div>
<h3>在线留言</h3>
<p>类型: <select id="infotype"><option>售前咨询</option><option>技术支持</option><option>投诉建议</option></select></p>
<p>姓名: <input id="postname" type="text" /></p>
<p>联系方式: <input id="address" type="text" /></p>
<p>留言: <textarea id="info" rows="4" cols="40"></textarea></p>
<input type="button" value="提交留言" onclick="post();" />
<div id="result"></div>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
function $(id) { return document.getElementById(id); }
function post() {
  var r = soldenex.com.yiranajax.postyiran($('infotype').value, $('postname').value, $('address').value, $('info').value);
  $('result').innerHTML = r.value ? '留言已提交, 谢谢!' : '留言提交失败, 请填写留言内容';
}
</script>
</body>
</html>
