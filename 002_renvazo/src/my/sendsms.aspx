<%@ Page Language="C#" Inherits="renvazo.my_sendsms" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>收件人: <asp:TextBox ID="Touser" runat="server" /></p>
<p>标题: <asp:TextBox ID="Smstitle" runat="server" /></p>
<p>内容: <asp:TextBox ID="Smsinfo" TextMode="MultiLine" runat="server" /></p>
<input type="button" value="发送" onclick="send()" />
</form>
<div id="result"></div>
<script>function send() { show(soldenex.com.yiranajax.sendsms(v("Touser"), v("Smstitle"), v("Smsinfo"))); }</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
