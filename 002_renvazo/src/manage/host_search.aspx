<%@ Page Language="C#" Inherits="renvazo.manage_host_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<form method="get" action="host_manage.aspx">
<p>关键字 (账户/用户名/IP/进程池/订单) <input name="keyword" /></p>
<p>账户开头 <input name="sletter" /></p>
<p>主机类型 <input name="host" /></p>
<p>排序字段 <input name="sort" value="id" /> <select name="orderby"><option value="desc">降序</option><option value="asc">升序</option></select></p>
<p>起始日期 <input name="sdate" /> 截止日期 <input name="edate" /> <input type="submit" value="搜索" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
