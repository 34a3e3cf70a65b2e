<%@ Page Language="C#" Inherits="renvazo.pay_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<form id="form1" runat="server">
<h3>在线充值</h3>
<p>金额: <input id="pay" type="text" value="100" /> 元</p>
<div id="apis"></div>
<input type="button" value="下一步" onclick="payinfo();" />
</form>
<div id="errinfo"><%= errinfo %></div>
<div id="result"></div>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
var names = ['', '云网支付', '网银在线', '环迅支付', '快钱支付', '支付宝'], h = '';
for (var i = 1; i < names.length; i++) if (renvazo.pay_index.PayApi(i).value) h += '<label><input type="radio" name="payid" value="' + i + '" />' + names[i] + '</label> ';
$('apis').innerHTML = h || '本站尚未开通在线支付';
function payinfo() {
  var boxes = document.getElementsByName('payid'), id = '';
  for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) id = boxes[i].value;
  var r = renvazo.pay_index.GetPayinfo($('pay').value, id), p = (r.value || '').split('|');
  if (p.length < 7) { $('result').innerHTML = '请选择支付方式'; return; }
  var info = '订单号: ' + p[3] + ' 会员: ' + p[2] + ' 金额: ' + p[5] + ' 元<br />';
  if (p[0] == '5') $('result').innerHTML = info + '<a href="' + p[1] + '">去支付宝付款</a>';
  else $('result').innerHTML = info + '<form method="post" action="' + p[1] + '">' + p.slice(6).join('|') + '<input type="submit" value="去付款" /></form>';
}
</script>
</body>
</html>
