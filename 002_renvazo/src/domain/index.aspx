<%@ Page Language="C#" Inherits="renvazo.domain_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<div id="userinfo"><%= userinfo %></div>
<form id="form1" runat="server">
</form>
<form id="search" method="post" action="regdomain.aspx">
<p>www. <input id="sld" name="sld" type="text" />
<label><input type="checkbox" name="seltld" value="com" checked="checked" />.com</label>
<label><input type="checkbox" name="seltld" value="net" />.net</label>
<label><input type="checkbox" name="seltld" value="org" />.org</label>
<label><input type="checkbox" name="seltld" value="cn" />.cn</label>
<label><input type="checkbox" name="seltld" value="com.cn" />.com.cn</label>
<label><input type="checkbox" name="seltld" value="info" />.info</label>
<input type="button" value="查询" onclick="search();" /></p>
<div id="result"></div>
<input type="submit" value="注册选中的域名" />
</form>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
function search() {
  var sld = document.getElementById('sld').value, boxes = document.getElementsByName('seltld'), h = '';
  for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) {
    var d = sld + '.' + boxes[i].value, r = soldenex.com.yiranajax.chkdomain(sld, boxes[i].value);
    h += d + ': ' + (r.value ? '可以注册' : '不能注册') + ' <a href="whois.aspx?domain=' + encodeURIComponent(d) + '">whois</a><br />';
  }
  document.getElementById('result').innerHTML = h;
}
</script>
</body>
</html>
