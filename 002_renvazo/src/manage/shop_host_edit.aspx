<%@ Page Language="C#" Inherits="renvazo.manage_shop_host_edit" %>
<%@ Register Src="links_settings.ascx" TagName="links" TagPrefix="m" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<m:links runat="server" />
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<div id="editshop"></div>
<p>ShopID: <asp:TextBox ID="ShopID" runat="server" /></p>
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
<asp:Button ID="SaveShop" runat="server" Text="SaveShop" OnClick="SaveShop_Click" />
</form>
<script type="text/javascript">
function chkhostshop() { return v('Shopname') != ''; }
var hs = document.getElementsByName('hostscript');
for (var i = 0; i < hs.length; i++) hs[i].checked = (',<%= hostscript %>,').indexOf(',' + hs[i].value + ',') > -1;
</script>
<%= errinfo %>
<div id="copyright"><%= copyright %></div>
</body>
</html>
