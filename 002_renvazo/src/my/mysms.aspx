<%@ Page Language="C#" Inherits="renvazo.my_mysms" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="smslist" runat="server"><ItemTemplate><tr><td><%# showreadimg(Eval("smsread").ToString() == "no" ? "yes" : "no", Eval("id").ToString()) %></td><td><%# Eval("username") %></td><td><%# Eval("smstitle") %></td><td><%# Eval("addtime") %></td><td><a href="mysms.aspx?del=yes&amp;sid=<%# Eval("id") %>">删除</a></td></tr><tr><td></td><td colspan="4"><%# Eval("smsinfo") %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="total"><%= total %></span> 条短信</p>
<div id="result"></div>
<script>function readsms(img, id) { show(soldenex.com.yiranajax.readsms(id)); img.alt = ":::已读短信:::"; }</script>
<div id="pagelist"><%= pagelist %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
