<%@ Page Language="C#" Inherits="renvazo.my_edit_password" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>用户名: <span id="username"><%= username %></span></p>
<p>原密码: <asp:TextBox ID="Password" TextMode="Password" runat="server" /></p>
<p>新密码: <asp:TextBox ID="Newpassword" TextMode="Password" runat="server" /></p>
<p>确认新密码: <asp:TextBox ID="Renewpassword" TextMode="Password" runat="server" /></p>
<input type="button" value="修改" onclick="save()" />
</form>
<div id="result"></div>
<script>
function save() {
  if (v('Newpassword') != v('Renewpassword')) { document.getElementById('result').innerHTML = '两次输入的新密码不一致'; return; }
  show(soldenex.com.yiranajax.edituserpass(v('Password'), v('Newpassword')));
}
</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
