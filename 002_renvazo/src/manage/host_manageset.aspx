<%@ Page Language="C#" Inherits="renvazo.manage_host_manageset" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<p>用户名: <span id="username"><%= username %></span> 账户: <span id="account"><%= account %></span> 开通: <span id="starttime"><%= starttime %></span> 类型: <span id="host"><%= host %></span></p>
<form id="form1" runat="server">
<p>空间(MB): <asp:TextBox ID="Websize" runat="server" /> <button type="button" onclick="show(A().editftpsize(u, a, v('Websize')))">修改</button></p>
<p>FTP新密码: <asp:TextBox ID="Newpass" runat="server" /> <button type="button" onclick="show(A().editftppass(u, a, v('Newpass')))">修改</button></p>
<p>到期时间: <asp:TextBox ID="Endtime" runat="server" /> <button type="button" onclick="show(A().editendtime(u, a, v('Endtime')))">修改</button></p>
<p>Dnsuser: <asp:TextBox ID="Dnsuser" runat="server" /> Dnspass: <asp:TextBox ID="Dnspass" runat="server" /> Dnstld: <asp:TextBox ID="Dnstld" runat="server" /></p>
<p>域名数: <asp:TextBox ID="Maxdomain" runat="server" /> 站点数: <asp:TextBox ID="Maxsite" runat="server" /> <button type="button" onclick="show(A().editdomainsite(u, a, v('Maxdomain'), v('Maxsite')))">修改</button></p>
<p>IIS数: <asp:TextBox ID="Maxiis" runat="server" /> <button type="button" onclick="show(A().editiis(u, a, v('Maxiis')))">修改</button></p>
<p>类型 (逗号分隔): <input id="hosttype" value="<%= host %>" /> <button type="button" onclick="show(A().edithosttype(u, a, v('hosttype')))">修改</button></p>
<p>带宽: <asp:TextBox ID="Maxwidth" runat="server" /> <button type="button" onclick="show(A().editbandwidth(u, a, v('Maxwidth')))">修改</button></p>
<p>CPU: <asp:TextBox ID="Maxcpu" runat="server" /> <button type="button" onclick="show(A().editcpu(u, a, v('Maxcpu')))">修改</button></p>
</form>
<script>var u = '<%= username %>', a = '<%= account %>';</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
