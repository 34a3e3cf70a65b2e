<%@ Page Language="C#" Inherits="renvazo.manage_pay_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>单号</th><th>用户名</th><th>充值方式</th><th>金额</th><th>说明</th><th>时间</th></tr>
<asp:Repeater ID="Paylist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="p" value="<%# Eval("id") %>" /></td><td><%# Eval("payid") %></td><td><%# Eval("username") %></td><td><%# Eval("payname") %></td><td><%# Eval("pay") %></td><td><%# Eval("payinfo") %></td><td><%# Eval("addtime") %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalpay"><%= totalpay %></span> 笔, 合计 <span id="total"><%= total %></span> 元, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p><button type="button" onclick="show(A().manage_delpay(sel('p')))">删除选中</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
