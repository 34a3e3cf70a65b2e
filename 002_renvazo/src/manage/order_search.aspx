<%@ Page Language="C#" Inherits="renvazo.manage_order_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<form method="get" action="order_manage.aspx">
<p>关键字 (订单号/用户名/产品) <input name="keyword" /></p>
<p>状态 <select name="status"><option value="">全部</option><option value="yes">已开通</option><option value="no">未开通</option></select></p>
<p>排序字段 <input name="sort" value="id" /> <select name="orderby"><option value="desc">降序</option><option value="asc">升序</option></select></p>
<p>起始日期 <input name="sdate" /> 截止日期 <input name="edate" /> <input type="submit" value="搜索" /></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
