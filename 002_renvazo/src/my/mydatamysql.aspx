<%@ Page Language="C#" Inherits="renvazo.my_mydatamysql" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="Mysqllist" runat="server"><ItemTemplate><tr><td><%# Eval("dataname") %></td><td><%# Eval("serverip") %></td><td><%# Eval("datasize") %>M</td><td><%# Eval("addtime") %></td><td><%# Eval("endtime") %></td><td><a href="mysql_push.aspx?id=<%# Eval("id") %>">转移</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalmysql"><%= totalmysql %></span> 个MySQL数据库</p>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
