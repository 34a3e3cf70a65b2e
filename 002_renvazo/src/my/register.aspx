<%@ Page Language="C#" Inherits="renvazo.my_register" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<form id="form1" runat="server">
<p>用户名: <asp:TextBox ID="Username" runat="server" onblur="chkuser();" /> <span id="userresult"></span></p>
<p>密码: <asp:TextBox ID="Password" runat="server" TextMode="Password" /></p>
<p>确认密码: <asp:TextBox ID="Repassword" runat="server" TextMode="Password" /></p>
<p>邮箱: <asp:TextBox ID="Useremail" runat="server" /></p>
<p>密码问题: <asp:DropDownList ID="Question" runat="server"><asp:ListItem>我的出生地?</asp:ListItem><asp:ListItem>我母亲的名字?</asp:ListItem><asp:ListItem>我的小学?</asp:ListItem></asp:DropDownList></p>
<p>答案: <asp:TextBox ID="Answer" runat="server" /></p>
<p>省份: <asp:DropDownList ID="Province" runat="server"><asp:ListItem>北京</asp:ListItem><asp:ListItem>上海</asp:ListItem><asp:ListItem>广东</asp:ListItem><asp:ListItem>湖北</asp:ListItem><asp:ListItem>四川</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></p>
<p>地址: <asp:TextBox ID="Address" runat="server" /></p>
<p>电话: <asp:TextBox ID="Tel" runat="server" /></p>
<p>QQ: <asp:TextBox ID="QQ" runat="server" /></p>
<p>验证码: <asp:TextBox ID="Codenum" runat="server" /> <img src="../code.aspx" alt="code" onclick="this.src='../code.aspx?'+new Date().getTime();" /></p>
<asp:Button ID="reg" runat="server" Text="注册" OnClick="reg_Click" OnClientClick="return chkform();" />
</form>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function chkuser() {
  var r = soldenex.com.yiranajax.chkuser($('Username').value);
  $('userresult').innerHTML = r.value ? '可以注册' : '用户名已被注册或不可用';
}
function chkform() {
  if ($('Password').value == '' || $('Password').value != $('Repassword').value) { alert('两次密码不一致'); return false; }
  return true;
}
</script>
</body>
</html>
