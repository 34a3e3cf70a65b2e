<%@ Page Language="C#" Inherits="renvazo.my_edit_userinfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>用户名: <span id="username"><%= username %></span></p>
<p>Email: <asp:TextBox ID="Useremail" runat="server" /></p>
<p>密码问题: <asp:DropDownList ID="Question" runat="server"><asp:ListItem>我的出生地?</asp:ListItem><asp:ListItem>我母亲的名字?</asp:ListItem><asp:ListItem>我的小学?</asp:ListItem></asp:DropDownList></p>
<p>答案: <asp:TextBox ID="Answer" runat="server" /></p>
<p>省份: <asp:DropDownList ID="Province" runat="server"><asp:ListItem>北京</asp:ListItem><asp:ListItem>上海</asp:ListItem><asp:ListItem>广东</asp:ListItem><asp:ListItem>湖北</asp:ListItem><asp:ListItem>四川</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></p>
<p>地址: <asp:TextBox ID="Address" runat="server" /></p>
<p>电话: <asp:TextBox ID="Tel" runat="server" /></p>
<p>QQ: <asp:TextBox ID="QQ" runat="server" /></p>
<input type="button" value="保存" onclick="save()" />
</form>
<div id="result"></div>
<script>
function save() { show(soldenex.com.yiranajax.edituserinfo(v('Useremail'), v('Question'), v('Answer'), v('Province'), v('Tel'), v('QQ'), v('Address'))); }
</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
