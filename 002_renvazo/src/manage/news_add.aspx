<%@ Page Language="C#" Inherits="renvazo.manage.news_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Newstitle: <asp:TextBox ID="Newstitle" runat="server" /></p>
<p>Newstype: <asp:DropDownList ID="Newstype" runat="server" /></p>
<p>Newsinfo: <asp:TextBox ID="Newsinfo" runat="server" /></p>
<asp:Button ID="Savenews" runat="server" Text="Savenews" OnClick="Savenews_Click" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
