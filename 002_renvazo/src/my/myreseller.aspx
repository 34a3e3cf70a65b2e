<%@ Page Language="C#" Inherits="renvazo.my_myreseller" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>代理级别: <span id="reseller"><%= reseller %></span></p>
<p>API地址: <span id="apiurl"><%= apiurl %></span></p>
<p>API: <asp:RadioButton ID="Apistart" GroupName="api" Text="开启" runat="server" /> <asp:RadioButton ID="Apistop" GroupName="api" Text="关闭" runat="server" /></p>
<p>允许访问的IP: <asp:TextBox ID="Apiip" runat="server" /></p>
<p>API密钥: <asp:TextBox ID="Apicode" runat="server" /></p>
<asp:Button ID="SetApi" runat="server" Text="保存" OnClick="SetApi_Click" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
