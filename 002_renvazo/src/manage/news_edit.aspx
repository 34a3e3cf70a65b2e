<%@ Page Language="C#" Inherits="renvazo.manage.news_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>Newstitle: <asp:TextBox ID="Newstitle" runat="server" /></p>
<p>Newstype: <asp:DropDownList ID="Newstype" runat="server" /></p>
<p>Newsinfo: <asp:TextBox ID="Newsinfo" runat="server" /></p>
</form>
<div id="id"><%= id %></div>
<div id="copyright"><%= copyright %></div>
</body>
</html>
