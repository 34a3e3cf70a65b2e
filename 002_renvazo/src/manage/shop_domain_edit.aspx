<%@ Page Language="C#" Inherits="renvazo.manage_shop_domain_edit" %>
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
<p>Domaintype: <asp:DropDownList ID="Domaintype" runat="server"><asp:ListItem>com</asp:ListItem><asp:ListItem>net</asp:ListItem><asp:ListItem>org</asp:ListItem><asp:ListItem>cn</asp:ListItem><asp:ListItem>com.cn</asp:ListItem><asp:ListItem>net.cn</asp:ListItem><asp:ListItem>org.cn</asp:ListItem><asp:ListItem>info</asp:ListItem><asp:ListItem>biz</asp:ListItem><asp:ListItem>cc</asp:ListItem><asp:ListItem>tv</asp:ListItem><asp:ListItem>中国</asp:ListItem><asp:ListItem>公司</asp:ListItem><asp:ListItem>网络</asp:ListItem></asp:DropDownList></p>
<p>Shopinfo: <asp:TextBox ID="Shopinfo" runat="server" /></p>
<p>Shopprice (per year): <asp:TextBox ID="Shopprice" runat="server" /></p>
<asp:Button ID="SaveShop" runat="server" Text="SaveShop" OnClick="SaveShop_Click" />
</form>
<script type="text/javascript">function chkdomainshop() { return v('Shopname') != ''; }</script>
<%= errinfo %>
<div id="copyright"><%= copyright %></div>
</body>
</html>
