<%@ Page Language="C#" Inherits="renvazo.my_sendquestion" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>问题类别: <select id="qtype"><option>域名问题</option><option>主机问题</option><option>数据库问题</option><option>邮局问题</option><option>财务问题</option><option>其他问题</option></select></p>
<p>问题: <input id="question" /></p>
<p>详细说明: <textarea id="info"></textarea></p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="验证码" onclick="this.src = '../code.aspx?' + new Date().getTime()" /></p>
<input type="button" value="发送" onclick="ask()" />
<div id="result"></div>
<script>function ask() { show(soldenex.com.yiranajax.addquestion(v('qtype'), v('question'), v('info'), v('codenum'))); }</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
