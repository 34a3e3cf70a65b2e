<%@ Page Language="C#" Inherits="renvazo.manage_sms_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>发送人</th><th>收件人</th><th>标题</th><th>内容</th><th>已读</th><th>时间</th></tr>
<asp:Repeater ID="Smslist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="s" value="<%# Eval("id") %>" /></td><td><%# Eval("username") %></td><td><%# Eval("touser") %></td><td><%# Eval("smstitle") %></td><td><%# Eval("smsinfo") %></td><td><%# Eval("smsread") %></td><td><%# Eval("addtime") %></td></tr></ItemTemplate></asp:Repeater>
</table>
<p>共 <span id="totalsms"><%= totalsms %></span> 条, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p><button type="button" onclick="show(A().manage_delsms(sel('s')))">删除选中</button></p>
<p>收件人 (用户名, 逗号分隔; system 为全部会员): <asp:TextBox ID="Smsto" runat="server" /></p>
<p>标题: <asp:TextBox ID="Smstitle" runat="server" /></p>
<p>内容: <asp:TextBox ID="Smsinfo" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
<asp:Button ID="Sendsms" runat="server" Text="发送" OnClick="Sendsms_Click" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
