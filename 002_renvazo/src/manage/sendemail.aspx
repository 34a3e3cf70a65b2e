<%@ Page Language="C#" Inherits="renvazo.manage.sendemail" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>收件地址 (每行一个): <textarea id="mailaddress" rows="5" cols="40"></textarea></p>
<p>标题: <input id="mailtitle" size="60" /></p>
<p>内容: <textarea id="mailinfo" rows="10" cols="60"></textarea></p>
<p><button type="button" onclick="show(A().sendemail(v('mailaddress').trim().split(/\s+/).join(','), v('mailtitle'), v('mailinfo')))">发送</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
