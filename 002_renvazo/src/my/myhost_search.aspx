<%@ Page Language="C#" Inherits="renvazo.my_myhost_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<form method="get" action="myhost.aspx">
<p>关键字 (账户或订单号): <input name="keyword" /></p>
<p>首字母: <input name="sletter" /></p>
<p>主机类型: <input name="host" /></p>
<p>开通日期从: <input name="sdate" /> 到: <input name="edate" /> (yyyy-MM-dd)</p>
<p>排序: <select name="sort"><option value="id">编号</option><option value="account">账户</option><option value="starttime">开通时间</option><option value="endtime">到期时间</option></select>
<select name="orderby"><option value="desc">降序</option><option value="asc">升序</option></select></p>
<input type="submit" value="搜索" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
