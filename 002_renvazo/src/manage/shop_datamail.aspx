<%@ Page Language="C#" Inherits="renvazo.manage_shop_datamail" %>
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
<p>Shoptype: <asp:DropDownList ID="Shoptype" runat="server"><asp:ListItem>mssql</asp:ListItem><asp:ListItem>mysql</asp:ListItem><asp:ListItem>mail</asp:ListItem><asp:ListItem>server</asp:ListItem></asp:DropDownList></p>
<p>Shopinfo: <asp:TextBox ID="Shopinfo" runat="server" /></p>
<p>Shopprice: <asp:TextBox ID="Shopprice" runat="server" /></p>
<p>Shopyear (months, negative: days): <asp:TextBox ID="Shopyear" runat="server" /></p>
<p>Shopitem (mssql/mysql: size M; mail: size M|mailboxes; server: text): <asp:TextBox ID="Shopitem" runat="server" /></p>
<asp:Button ID="SaveShop" runat="server" Text="SaveShop" OnClick="SaveShop_Click" />
<asp:Repeater ID="Datamaillist" runat="server"><HeaderTemplate><table border="1"><tr><th>shopid</th><th>type</th><th>shopname</th><th>shopitem</th><th>shopinfo</th><th>price</th><th>shopyear</th><th>lock</th><th></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("shopid") %></td><td><%# Eval("shopclass") %></td><td><%# Eval("shopname") %></td><td><%# showitem(Eval("shopitem").ToString(), Eval("shopclass").ToString()) %></td><td><%# Eval("shopinfo") %></td><td><%# Eval("price") %></td><td><%# Eval("shopyear") %></td><td id="lock<%# Eval("id") %>"><%# Eval("lock") %></td>
<td><a href="shop_datamail_edit.aspx?id=<%# Eval("id") %>" target="yiframe">edit</a> <a href="javascript:lock(<%# Eval("id") %>)">lock</a> <a href="shop_datamail.aspx?del=yes&amp;id=<%# Eval("id") %>&amp;key=<%# Api.md5(Session.SessionID) %>">del</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate></asp:Repeater>
</form>
<iframe name="yiframe" width="600" height="400"></iframe>
<script type="text/javascript">function lock(id) { $('lock' + id).innerHTML = show(soldenex.com.yiranajax.lockshop(id)); }</script>
<%= errinfo %>
<div id="copyright"><%= copyright %></div>
</body>
</html>
