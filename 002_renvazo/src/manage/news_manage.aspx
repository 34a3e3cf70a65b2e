<%@ Page Language="C#" Inherits="renvazo.manage_news_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>标题</th><th>类别</th><th>内容</th><th>时间</th><th></th></tr>
<asp:Repeater ID="Newslist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="n" value="<%# Eval("id") %>" /></td><td><%# Eval("title") %></td><td><%# Eval("newstype") %></td><td><%# GetInfo(Eval("info").ToString()) %></td><td><%# Eval("addtime") %></td><td><a href="news_edit.aspx?id=<%# Eval("id") %>">编辑</a></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="total"><%= total %></span> 条, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p><button type="button" onclick="show(A().manage_delnews(sel('n')))">删除选中</button> <a href="news_add.aspx">添加新闻</a></p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
