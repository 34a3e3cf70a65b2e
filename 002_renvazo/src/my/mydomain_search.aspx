<%@ Page Language="C#" Inherits="renvazo.my_mydomain_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<form method="get" action="mydomain.aspx">
<p>关键字: <input name="keyword" /></p>
<p>后缀: <input name="tld" /></p>
<p>注册商: <input name="domainapi" /></p>
<p>注册日期从: <input name="sdate" /> 到: <input name="edate" /> (yyyy-MM-dd)</p>
<input type="submit" value="搜索" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
