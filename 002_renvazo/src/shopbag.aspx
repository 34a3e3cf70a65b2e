<%@ Page Language="C#" Inherits="renvazo.shopbag" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="index.aspx">首页</a> | <a href="login.aspx">登录</a> | <a href="my/register.aspx">注册</a> | <a href="shopbag.aspx">购物篮</a> | <a href="domain/index.aspx">域名</a> | <a href="domain/whois.aspx">whois</a> | <a href="webhost/index.aspx">自定义主机</a> | <a href="webhost/hoststyle.aspx">主机套餐</a> | <a href="webhost/database.aspx">数据库</a> | <a href="webhost/host.aspx">服务器</a> | <a href="webmail/index.aspx">邮局</a> | <a href="news/index.aspx">新闻</a> | <a href="service/index.aspx">客户服务</a> | <a href="reseller/index.aspx">代理</a> | <a href="pay/index.aspx">充值</a> | <a href="logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<div id="userinfo"><%= userinfo %></div>
<form id="form1" runat="server">
<table border="1">
<tr><th>商品</th><th>类型</th><th>说明</th><th>原价</th><th>期限</th><th></th></tr>
<asp:Repeater ID="shopbaglist" runat="server"><ItemTemplate><tr class="row"><td><%# Eval("shopname") %></td><td><%# Eval("shopclass") %></td><td><%# Api.GetShopInfo(Eval("shopid").ToString(), Eval("shopyear").ToString(), Eval("shopclass").ToString(), Eval("shopinfo").ToString()) %></td><td><%# Eval("truepay") %> 元</td><td><%# Eval("shopyear") %></td><td><a href="shopbag.aspx?del=yes&amp;id=<%# Eval("id") %>">删除</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<div id="showinfo"><%= showinfo %></div>
<p>原价合计: <span id="totalpay"><%= totalpay %></span> 元, 您应付: <span id="userpay"><%= userpay %></span> 元</p>
<p><a href="shopbag.aspx?del=all">清空购物篮</a> <input type="button" value="结算" onclick="checkout();" /></p>
<div id="result"></div>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
function checkout() {
  var r = soldenex.com.yiranajax.chkshopbag(), out = document.getElementById('result');
  if (r.value != '1000') { out.innerHTML = r.value || r.error; return; }
  r = soldenex.com.yiranajax.payonline();
  var h = '', items = (r.value || '').split('|');
  for (var i = 0; i < items.length; i++) if (items[i] != '') { var o = items[i].split(','); h += o[0] + ' 订单 ' + o[1] + ': ' + (o[2] == 'yes' ? '已开通 ' + o[3] : '开通失败') + '<br />'; }
  out.innerHTML = h || r.value || r.error;
}
</script>
</body>
</html>
