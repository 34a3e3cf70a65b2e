<%@ Control Language="C#" %>
<p><a href="index.aspx">index</a> | <a href="main.aspx">main</a> | <a href="soldenex.aspx">soldenex</a> | <a href="siteinfo.aspx">siteinfo</a> | <a href="set_manage.aspx">set_manage</a> | <a href="shop_price.aspx">shop_price</a> | <a href="payapi.aspx">payapi</a> | <a href="domainapi.aspx">domainapi</a> | <a href="shop_host.aspx">shop_host</a> | <a href="shop_diyhost.aspx">shop_diyhost</a> | <a href="shop_domain.aspx">shop_domain</a> | <a href="shop_datamail.aspx">shop_datamail</a> | <a href="server_add.aspx">server_add</a> | <a href="set_myserver.aspx">set_myserver</a> | <a href="reset_services.aspx">reset_services</a> | <a href="pool_manage.aspx">pool_manage</a> | <a href="site_manage.aspx">site_manage</a> | <a href="database_back.aspx">database_back</a> | <a href="admin_logout.aspx">admin_logout</a></p>
<div id="result"></div>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function v(id) { return $(id).value; }
function sel() { }
function yclose() { location.href = location.pathname; }
function show(r) { $('result').innerHTML = r.error || r.value; return r.value; }
</script>
