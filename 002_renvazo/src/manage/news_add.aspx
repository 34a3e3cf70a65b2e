<%@ Page Language="C#" Inherits="renvazo.manage.news_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>标题: <asp:TextBox ID="Newstitle" runat="server" /></p>
<p>类别: <asp:DropDownList ID="Newstype" runat="server" /></p>
<p>内容: <asp:TextBox ID="Newsinfo" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></p>
<asp:Button ID="Savenews" runat="server" Text="添加" OnClick="Savenews_Click" />
</form>
<div id="copyright"><%= copyright %></div>
</body>
</html>
