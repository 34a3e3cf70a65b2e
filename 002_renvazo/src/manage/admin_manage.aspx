<%@ Page Language="C#" Inherits="renvazo.manage.admin_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th>ID</th><th>管理员</th><th>添加时间</th><th></th></tr>
<asp:Repeater ID="Adminlist" runat="server"><ItemTemplate><tr class="row"><td><%# Eval("id") %></td><td><%# Eval("username") %></td><td><%# Eval("addtime") %></td><td><a href="admin_manage.aspx?del=yes&amp;id=<%# Eval("id") %>&amp;key=<%# Api.md5(Session.SessionID) %>" onclick="return confirm('删除?')">删除</a></td></tr></ItemTemplate></asp:Repeater>
</table>
<p>用户名: <asp:TextBox ID="Username" runat="server" /></p>
<p>密码: <asp:TextBox ID="Password" runat="server" TextMode="Password" /></p>
<p>确认密码: <asp:TextBox ID="Repassword" runat="server" TextMode="Password" /></p>
<p><button type="button" onclick="if (v('Password') != v('Repassword')) alert('两次密码不同'); else show(A().saveadminuser(v('Username'), v('Password')))">添加管理员</button>
 <button type="button" onclick="if (v('Password') != v('Repassword')) alert('两次密码不同'); else show(A().editadminpass(v('Username'), v('Password')))">修改密码</button></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
