<%@ Page Language="C#" Inherits="renvazo.my.myhost_push" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>主机账户: <span id="account"><%= account %></span></p>
<p>转移给用户: <input id="pushtouser" /></p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="验证码" onclick="this.src = '../code.aspx?' + new Date().getTime()" /></p>
<input type="button" value="转移" onclick="push()" />
<div id="result"></div>
<script>
function t(id) { return document.getElementById(id).textContent; }
function push() { show(soldenex.com.yiranajax.pushhost(t('account'), v('pushtouser'), v('codenum'))); }
</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
