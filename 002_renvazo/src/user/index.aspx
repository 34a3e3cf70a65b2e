<%@ Page Language="C#" Inherits="renvazo.user_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
</form>
<p>账户: <span id="account"><%= account %></span></p>
<p>管理: <a id="indexurl" href="<%= indexurl %>"><%= indexurl %></a></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
