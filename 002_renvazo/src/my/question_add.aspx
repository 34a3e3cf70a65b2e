<%@ Page Language="C#" Inherits="renvazo.my_question_add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/my/nav.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<p>问题类别: <asp:DropDownList ID="Qtype" runat="server" /></p>
<p>问题: <asp:TextBox ID="Question" runat="server" /></p>
<p>详细说明: <asp:TextBox ID="Questinfo" TextMode="MultiLine" runat="server" /></p>
<p>验证码: <input id="codenum" /> <img src="../code.aspx" alt="验证码" onclick="this.src = '../code.aspx?' + new Date().getTime()" /></p>
<input type="button" value="提交" onclick="ask()" />
</form>
<div id="result"></div>
<script>function ask() { show(soldenex.com.yiranajax.addquestion(v('Qtype'), v('Question'), v('Questinfo'), v('codenum'))); }</script>
<div id="copyright"><%= copyright %></div>
</body>
</html>
