<%@ Page Language="C#" Inherits="renvazo.manage.sendsms" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>手机号码 (每行一个): <textarea id="num" rows="5" cols="20"></textarea></p>
<p>内容: <textarea id="smsinfo" rows="5" cols="60"></textarea></p>
<p><button type="button" onclick="show(A().sendmobilesms(v('num').trim().split(/\s+/).join(','), v('smsinfo')))">发送</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
