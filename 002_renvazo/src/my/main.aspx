<%@ Page Language="C#" Inherits="renvazo.my.main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>用户名: <span id="username"><%= username %></span></p>
<p>登录IP: <span id="loginip"><%= loginip %></span></p>
<p>级别: <span id="reseller"><%= reseller %></span></p>
<p>余额: <span id="pay"><%= pay %></span></p>
<p>购物篮: <span id="shop"><%= shop %></span></p>
<p>域名: <span id="domain"><%= domain %></span></p>
<p>主机: <span id="host"><%= host %></span></p>
<p>MSSQL: <span id="mssql"><%= mssql %></span></p>
<p>MySQL: <span id="mysql"><%= mysql %></span></p>
<p>邮局: <span id="mail"><%= mail %></span></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
