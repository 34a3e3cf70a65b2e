<%@ Page Language="C#" Inherits="renvazo.my_myservice" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<ul id="services">
<li><a href="myhost.aspx">虚拟主机</a></li>
<li><a href="mydatamssql.aspx">MSSQL数据库</a></li>
<li><a href="mydatamysql.aspx">MySQL数据库</a></li>
<li><a href="mymail.aspx">企业邮局</a></li>
<li><a href="mydomain.aspx">域名</a></li>
<li><a href="myorder.aspx">已开通订单</a></li>
<li><a href="myorderno.aspx">未付订单</a></li>
</ul>
<div id="copyright"><%= copyright %></div>
</body>
</html>
