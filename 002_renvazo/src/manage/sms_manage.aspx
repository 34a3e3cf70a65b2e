<%@ Page Language="C#" Inherits="renvazo.manage_sms_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="Smslist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
<p>Smsto: <asp:TextBox ID="Smsto" runat="server" /></p>
<p>Smstitle: <asp:TextBox ID="Smstitle" runat="server" /></p>
<p>Smsinfo: <asp:TextBox ID="Smsinfo" runat="server" /></p>
<asp:Button ID="Sendsms" runat="server" Text="Sendsms" OnClick="Sendsms_Click" />
</form>
<div id="pagenow"><%= pagenow %></div>
<div id="pagecount"><%= pagecount %></div>
<div id="pagelist"><%= pagelist %></div>
<div id="totalsms"><%= totalsms %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
