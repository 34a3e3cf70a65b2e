<%@ Page Language="C#" Inherits="renvazo.manage.mysql_push" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<p>MySQL数据库: <span id="dataname"><%= dataname %></span></p>
<form id="form1" runat="server">
<p>转移给: <asp:DropDownList ID="pushuser" runat="server" /></p>
<p>验证码 <input id="codenum" size="5" /> <img src="../code.aspx" alt="" /> <button type="button" onclick="show(A().pushmysql('<%= dataname %>', v('pushuser'), v('codenum')))">转移</button></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
