<%@ Page Language="C#" Inherits="renvazo.manage_user_manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= sitetitle %></title></head>
<body>
<!-- #include virtual="~/manage/links2.inc" -->
<div id="menu"><%= sitemenu %></div>
<form id="form1" runat="server">
<table>
<tr><th></th><th>用户名</th><th>邮箱</th><th>级别</th><th>余额</th><th>锁定</th><th>域名</th><th>主机</th><th>MSSQL</th><th>MySQL</th><th>邮局</th><th>注册时间</th></tr>
<asp:Repeater ID="Userlist" runat="server"><ItemTemplate><tr class="row"><td><input type="checkbox" name="u" value="<%# Eval("username") %>" /></td><td><%# Eval("username") %></td><td><%# Eval("useremail") %></td><td><%# getreseller(Eval("usertype").ToString()) %></td><td><%# Eval("pay") %></td><td><%# Eval("lock") %></td><td><%# getuserdomain(Eval("username").ToString()) %></td><td><%# getuserhost(Eval("username").ToString()) %></td><td><%# getusermssql(Eval("username").ToString()) %></td><td><%# getusermysql(Eval("username").ToString()) %></td><td><%# getusermail(Eval("username").ToString()) %></td><td><%# Eval("regtime") %></td></tr></ItemTemplate></asp:Repeater>
</table>
</form>
<p>共 <span id="totaluser"><%= totaluser %></span> 个会员, 第 <span id="pagenow"><%= pagenow %></span> 页 <span id="pagelist"><%= pagelist %></span></p>
<p>对选中的会员: 验证码 <input id="codenum" size="5" /> <img src="../code.aspx" alt="" /></p>
<p>新密码 <input id="newpass" /> <button type="button" onclick="show(A().manage_editpass(sel('u'), v('newpass')))">修改密码</button></p>
<p>级别 <select id="usertype"><option value="price">普通会员</option><option value="sales">普通代理</option><option value="vipsales">高级代理</option><option value="advsales">金牌代理</option></select> <button type="button" onclick="show(A().manage_usertype(sel('u'), v('usertype'), v('codenum')))">设置级别</button></p>
<p>金额 <input id="pay" size="6" /> <button type="button" onclick="show(A().manage_userpay(sel('u'), v('pay'), v('codenum')))">充值</button></p>
<p><select id="locktype"><option value="yes">锁定</option><option value="no">解锁</option></select> <button type="button" onclick="show(A().manage_lockuser(sel('u'), v('locktype'), v('codenum')))">锁定/解锁</button>
 <button type="button" onclick="show(A().manage_deluser(sel('u')))">删除</button></p>
<p>添加会员: 用户名 <input id="newuser" /> 密码 <input id="newuserpass" /> <button type="button" onclick="show(A().manage_adduser(v('newuser'), v('newuserpass'), v('usertype')))">添加</button> (级别取上面所选)</p>
<div id="copyright"><%= copyright %></div>
</body>
</html>
