<%@ Page Language="C#" Inherits="renvazo.manage_order_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>订单号</th><th>用户名</th><th>类别</th><th>产品</th><th>订单金额</th><th>年限</th><th>实付</th><th>状态</th><th>说明</th><th>时间</th></tr>
<asp:Repeater ID="Orderlist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="o" value="<%# Eval("ordernum") %>" /></td><td><%# Eval("ordernum") %></td><td><%# Eval("username") %></td><td><%# Eval("shopclass") %></td><td><%# Eval("shopname") %></td><td><%# Eval("orderpay") %></td><td><%# Eval("shopyear") %></td><td><%# Eval("shoppay") %></td><td><%# Eval("status") %></td><td><%# Eval("message") %></td><td><%# Eval("addtime") %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totalorder"><%= totalorder %></span> 个订单, 合计 <span id="total"><%= total %></span> 元, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p><button type="button" onclick="show(A().manage_delorder(sel('o')))">删除选中</button></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
