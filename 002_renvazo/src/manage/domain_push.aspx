<%@ Page Language="C#" Inherits="renvazo.manage.domain_push" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<p>域名: <span id="sld"><%= sld %></span>.<span id="tld"><%= tld %></span></p>
<form id="form1" runat="server">
<p>转移给: <asp:DropDownList ID="pushuser" runat="server" /></p>
<p>验证码 <input id="codenum" size="5" /> <img src="../code.aspx" alt="" /> <button type="button" onclick="show(A().pushdomain('<%= sld %>', '<%= tld %>', v('pushuser'), v('codenum')))">转移</button></p>
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
