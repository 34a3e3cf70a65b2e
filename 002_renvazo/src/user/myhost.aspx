<%@ Page Language="C#" Inherits="renvazo.user_myhost" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<p><a href="login.aspx">登录</a> | <a href="index.aspx">首页</a> | <a href="myhost.aspx">站点</a> | <a href="diy.aspx">添加站点</a> | <a href="sethostdir.aspx">目录与FTP</a> | <a href="myrar.aspx">压缩解压</a> | <a href="setmssql.aspx">MSSQL</a> | <a href="setmysql.aspx">MYSQL</a> | <a href="mymail.aspx">邮局</a> | <a href="mymail_add.aspx">添加邮箱</a> | <a href="mydomain.aspx">域名</a> | <a href="mydns.aspx">DNS</a> | <a href="user_logout.aspx">退出</a></p>
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<asp:Repeater ID="mysitelist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<p>账户: <span id="account"><%= account %></span> 空间: <span id="websize"><%= websize %></span>M 服务器: <span id="servername"><%= servername %></span> 类型: <span id="host"><%= host %></span></p>
<p>开通: <span id="starttime"><%= starttime %></span> 到期: <span id="endtime"><%= endtime %></span></p>
<p>程序池: <span id="poolname"><%= poolname %></span> <input type="button" value="回收程序池" onclick="pool()" /></p>
<ul id="sites"></ul>
<div id="result"></div>
<div id="copyright"><%= copyright %></div>
<script type="text/javascript">
var Y = soldenex.com.yiranajax;
function $(id) { return document.getElementById(id); }
function list() {
  var r = Y.getusersite(), h = '';
  if (r.value) r.value.split('|').forEach(function (s) {
    var f = s.split(',');
    h += '<li>' + f[0] + ' ' + f[1] + ' ' + f[2] + ' ' + f[3] + ' <a href="sethost.aspx?siteid=' + f[0] + '">域名/MIME/IP/脚本</a> <a href="setdiyhost.aspx?siteid=' + f[0]
      + '">默认页/错误页/日志/防盗链/目录</a> <a href="myrar.aspx?siteid=' + f[0] + '">压缩</a> <input type="button" value="删除" onclick="del(' + f[0] + ')" /></li>';
  });
  $('sites').innerHTML = h || r.error || '';
}
function del(id) { var r = Y.delsite(id); $('result').innerHTML = r.value ? '1000' : r.error || '删除失败'; list(); }
function pool() { var r = Y.resetpool($('poolname').innerHTML); $('result').innerHTML = r.value ? '1000' : r.error || '回收失败'; }
list();
</script>
</body>
</html>
