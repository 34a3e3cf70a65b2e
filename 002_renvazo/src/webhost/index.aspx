<%@ Page Language="C#" Inherits="renvazo.webhost_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<div id="userinfo"><%= userinfo %></div>
<form id="form1" runat="server">
<p>购买期限: <asp:DropDownList ID="Yearnum" runat="server"><asp:ListItem Value="1">1 个月</asp:ListItem><asp:ListItem Value="3">3 个月</asp:ListItem><asp:ListItem Value="6">6 个月</asp:ListItem><asp:ListItem Value="12" Selected="True">1 年</asp:ListItem><asp:ListItem Value="24">2 年</asp:ListItem><asp:ListItem Value="36">3 年</asp:ListItem></asp:DropDownList></p>
<p>空间大小: <asp:DropDownList ID="Websize" runat="server" /></p>
<p>主机类型: <asp:DropDownList ID="Host" runat="server" /></p>
<p>绑定域名数: <asp:DropDownList ID="Maxdomain" runat="server" /></p>
<p>绑定目录数: <asp:DropDownList ID="Maxsite" runat="server" /></p>
<p>IIS连接数: <asp:DropDownList ID="Maxiis" runat="server" /></p>
<p>CPU使用率: <asp:DropDownList ID="Maxcpu" runat="server" /></p>
<p>MSSQL数据库: <asp:DropDownList ID="Mssql" runat="server" /></p>
<p>MYSQL数据库: <asp:DropDownList ID="Mysql" runat="server" /></p>
<p>邮箱大小: <asp:DropDownList ID="Mailsize" runat="server" /></p>
<p>邮箱数量: <asp:DropDownList ID="Maxmail" runat="server" /></p>
<asp:Button ID="buyhost" runat="server" Text="下一步" OnClick="buyhost_Click" />
</form>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
</script>
</body>
</html>
