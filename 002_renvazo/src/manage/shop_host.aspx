<%@ Page Language="C#" Inherits="renvazo.manage_shop_host" %>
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
<p>Shopinfo: <asp:TextBox ID="Shopinfo" runat="server" /></p>
<p>Shopprice: <asp:TextBox ID="Shopprice" runat="server" /></p>
<p>Shopyear (months, negative: days): <asp:TextBox ID="Shopyear" runat="server" /></p>
<p>hostscript: <label><input type="checkbox" name="hostscript" value="htm" />htm</label> <label><input type="checkbox" name="hostscript" value="asp" />asp</label> <label><input type="checkbox" name="hostscript" value="aspx" />aspx</label> <label><input type="checkbox" name="hostscript" value="php" />php</label></p>
<p>Websize (M): <asp:TextBox ID="Websize" runat="server" /></p>
<p>Maxdomain: <asp:TextBox ID="Maxdomain" runat="server" /></p>
<p>Maxsite: <asp:TextBox ID="Maxsite" runat="server" /></p>
<p>Maxiis: <asp:TextBox ID="Maxiis" runat="server" /></p>
<p>Maxcpu (%): <asp:TextBox ID="Maxcpu" runat="server" /></p>
<p>Mssql (M): <asp:TextBox ID="Mssql" runat="server" /></p>
<p>Mysql (M): <asp:TextBox ID="Mysql" runat="server" /></p>
<p>Mailsize (M): <asp:TextBox ID="Mailsize" runat="server" /></p>
<p>Maxmail: <asp:TextBox ID="Maxmail" runat="server" /></p>
<asp:Button ID="shophost" runat="server" Text="shophost" OnClick="shophost_Click" />
<asp:Repeater ID="Hostlist" runat="server"><HeaderTemplate><table border="1"><tr><th>shopid</th><th>shopname</th><th>shopitem</th><th>shopinfo</th><th>price</th><th>shopyear</th><th>lock</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("shopid") %></td><td><%# Eval("shopname") %></td><td><%# showitem(Eval("shopitem").ToString()) %></td><td><%# Eval("shopinfo") %></td><td><%# Eval("price") %></td><td><%# Eval("shopyear") %></td><td id="lock<%# Eval("id") %>"><%# Eval("lock") %></td>
<td><a href="shop_host_edit.aspx?id=<%# Eval("id") %>" target="yiframe">edit</a> <a href="javascript:lock(<%# Eval("id") %>)">lock</a> <a href="shop_host.aspx?del=yes&amp;id=<%# Eval("id") %>&amp;key=<%# Api.md5(Session.SessionID) %>">del</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate></asp:Repeater>
</form>
<iframe name="yiframe" width="600" height="500"></iframe>
<script type="text/javascript">
function chkhostshop() { return v('Shopname') != ''; }
function lock(id) { $('lock' + id).innerHTML = show(soldenex.com.yiranajax.lockshop(id)); }
</script>
<%= errinfo %>
<div id="copyright"><%= copyright %></div>
</body>
</html>
