<%@ Page Language="C#" Inherits="renvazo.my.mydata_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<form method="get" action="mydatamssql.aspx">
<p>类型: <select onchange="this.form.action = this.value"><option value="mydatamssql.aspx">MSSQL</option><option value="mydatamysql.aspx">MySQL</option></select></p>
<p>关键字: <input name="keyword" /></p>
<p>首字母: <input name="sletter" /></p>
<p>服务器IP: <input name="serverip" /></p>
<p>添加日期从: <input name="sdate" /> 到: <input name="edate" /> (yyyy-MM-dd)</p>
<input type="submit" value="搜索" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
