<%@ Page Language="C#" Inherits="renvazo.my_reseller_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th>用户名</th><th>级别</th><th>余额</th><th>注册时间</th><th>域名</th><th>主机</th><th>MSSQL</th><th>MySQL</th><th>邮局</th><th></th></tr>
<asp:Repeater ID="Resellerlist" runat="server"><ItemTemplate><tr><td><%# Eval("username") %></td><td><%# Eval("usertype") %></td><td><%# Eval("pay") %></td><td><%# Eval("regtime") %></td><td><%# getuserdomain(Eval("username").ToString()) %></td><td><%# getuserhost(Eval("username").ToString()) %></td><td><%# getusermssql(Eval("username").ToString()) %></td><td><%# getusermysql(Eval("username").ToString()) %></td><td><%# getusermail(Eval("username").ToString()) %></td><td><a href="reseller_manage.aspx?del=yes&amp;username=<%# Eval("username") %>">删除</a></td></tr></ItemTemplate></asp:Repeater>
</table>
<p>共 <span id="total"><%= total %></span> 个下级会员</p>
<div id="pagelist"><%= pagelist %></div>
<p>用户名: <asp:TextBox ID="Username" runat="server" /></p>
<p>密码: <asp:TextBox ID="Password" TextMode="Password" runat="server" /></p>
<asp:Button ID="AddReseller" runat="server" Text="添加下级会员" OnClick="AddReseller_Click" />
</form>
<div id="result"></div>
<script>
function chkreseller() {
  var r = v("Username") == "" || v("Password") == "" ? { value: "用户名和密码不能为空" } : soldenex.com.yiranajax.chkuser(v("Username"));
  if (r.value === true) return true;
  show(r.value === false ? { value: "用户名已经存在或不可用" } : r);
  return false;
}
</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
