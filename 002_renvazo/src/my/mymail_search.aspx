<%@ Page Language="C#" Inherits="renvazo.my.mymail_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<form method="get" action="mymail.aspx">
<p>关键字: <input name="keyword" /></p>
<p>首字母: <input name="sletter" /></p>
<p>服务器IP: <input name="serverip" /></p>
<p>开通日期从: <input name="sdate" /> 到: <input name="edate" /> (yyyy-MM-dd)</p>
<input type="submit" value="搜索" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
