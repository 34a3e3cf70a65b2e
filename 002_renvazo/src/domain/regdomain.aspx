<%@ Page Language="C#" Inherits="renvazo.domain_regdomain" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="../index.aspx">首页</a> | <a href="../login.aspx">登录</a> | <a href="../my/register.aspx">注册</a> | <a href="../shopbag.aspx">购物篮</a> | <a href="../domain/index.aspx">域名</a> | <a href="../domain/whois.aspx">whois</a> | <a href="../webhost/index.aspx">自定义主机</a> | <a href="../webhost/hoststyle.aspx">主机套餐</a> | <a href="../webhost/database.aspx">数据库</a> | <a href="../webhost/host.aspx">服务器</a> | <a href="../webmail/index.aspx">邮局</a> | <a href="../news/index.aspx">新闻</a> | <a href="../service/index.aspx">客户服务</a> | <a href="../reseller/index.aspx">代理</a> | <a href="../pay/index.aspx">充值</a> | <a href="../logout.aspx">退出</a></p>
<ul id="menu"><%= sitemenu %></ul>
<div id="userinfo"><%= userinfo %></div>
<p>注册域名:<br /><span id="domain"><%= domain %></span></p>
<form id="form1" runat="server">
<p>年限: <asp:DropDownList ID="Yearnum" runat="server"><asp:ListItem Value="1">1 年</asp:ListItem><asp:ListItem Value="2">2 年</asp:ListItem><asp:ListItem Value="3">3 年</asp:ListItem><asp:ListItem Value="5">5 年</asp:ListItem><asp:ListItem Value="10">10 年</asp:ListItem></asp:DropDownList></p>
<p>域名密码: <asp:TextBox ID="Password" runat="server" TextMode="Password" /></p>
<p>邮箱: <asp:TextBox ID="Email" runat="server" /></p>
<p>姓名: <asp:TextBox ID="Name" runat="server" /> 英文: <asp:TextBox ID="Ename" runat="server" /></p>
<p>单位: <asp:TextBox ID="Company" runat="server" /> 英文: <asp:TextBox ID="Ecompany" runat="server" /></p>
<p>地址: <asp:TextBox ID="Address" runat="server" /> 英文: <asp:TextBox ID="Eaddress" runat="server" /></p>
<p>省份: <asp:DropDownList ID="Province" runat="server"><asp:ListItem>北京</asp:ListItem><asp:ListItem>上海</asp:ListItem><asp:ListItem>广东</asp:ListItem><asp:ListItem>湖北</asp:ListItem><asp:ListItem>四川</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList> 英文: <asp:TextBox ID="Eprovince" runat="server" /></p>
<p>城市: <asp:TextBox ID="City" runat="server" /> 英文: <asp:TextBox ID="Ecity" runat="server" /></p>
<p>邮编: <asp:TextBox ID="Postzip" runat="server" /></p>
<p>电话: <asp:TextBox ID="Tel" runat="server" /> 传真: <asp:TextBox ID="Fax" runat="server" /></p>
<asp:Button ID="reg" runat="server" Text="放入购物篮" OnClick="reg_Click" />
</form>
<ul id="copyright"><%= copyright %></ul>
<script type="text/javascript">
function gourl(u) { location.href = u; }
</script>
</body>
</html>
