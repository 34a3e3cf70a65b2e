<%@ Page Language="C#" Inherits="renvazo.manage_shop_domain" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<div id="addshop"></div>
<p>Shopname: <asp:TextBox ID="Shopname" runat="server" /></p>
<p>Domaintype: <asp:DropDownList ID="Domaintype" runat="server"><asp:ListItem>com</asp:ListItem><asp:ListItem>net</asp:ListItem><asp:ListItem>org</asp:ListItem><asp:ListItem>cn</asp:ListItem><asp:ListItem>com.cn</asp:ListItem><asp:ListItem>net.cn</asp:ListItem><asp:ListItem>org.cn</asp:ListItem><asp:ListItem>info</asp:ListItem><asp:ListItem>biz</asp:ListItem><asp:ListItem>cc</asp:ListItem><asp:ListItem>tv</asp:ListItem><asp:ListItem>中国</asp:ListItem><asp:ListItem>公司</asp:ListItem><asp:ListItem>网络</asp:ListItem></asp:DropDownList></p>
<p>Domaininfo: <asp:TextBox ID="Domaininfo" runat="server" /></p>
<p>Domainprice (per year): <asp:TextBox ID="Domainprice" runat="server" /></p>
<asp:Button ID="Saveshop" runat="server" Text="Saveshop" OnClick="Saveshop_Click" />
<asp:Repeater ID="Domlist" runat="server"><HeaderTemplate><table border="1"><tr><th>shopid</th><th>shopname</th><th>tld</th><th>shopinfo</th><th>price</th><th>lock</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("shopid") %></td><td><%# Eval("shopname") %></td><td><%# Eval("shopitem") %></td><td><%# Eval("shopinfo") %></td><td><%# Eval("price") %></td><td id="lock<%# Eval("id") %>"><%# Eval("lock") %></td>
<td><a href="shop_domain_edit.aspx?id=<%# Eval("id") %>" target="yiframe">edit</a> <a href="javascript:lock(<%# Eval("id") %>)">lock</a> <a href="shop_domain.aspx?del=yes&amp;id=<%# Eval("id") %>&amp;key=<%# Api.md5(Session.SessionID) %>">del</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate></asp:Repeater>
</form>
<iframe name="yiframe" width="600" height="300"></iframe>
<script type="text/javascript">
function chkdomainshop() { return v('Shopname') != ''; }
function lock(id) { $('lock' + id).innerHTML = show(soldenex.com.yiranajax.lockshop(id)); }
</script>
<%= errinfo %>
<div id="copyright"><%= copyright %></div>
</body>
</html>
