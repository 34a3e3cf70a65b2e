<%@ Page Language="C#" Inherits="renvazo.my_mysms_api" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>手机号码: <input id="mobilenum" /></p>
<p>内容: <textarea id="smsinfo"></textarea></p>
<input type="button" value="发送手机短信" onclick="send()" />
<div id="result"></div>
<script>function send() { show(soldenex.com.yiranajax.sendsmsapi(v("mobilenum"), v("smsinfo"))); }</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
