<%@ Control Language="C#" %>
<!-- #include virtual="~/manage/links.inc" -->
<div id="result"></div>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function v(id) { return $(id).value; }
function sel() { }
function yclose() { location.href = location.pathname; }
function show(r) { $('result').innerHTML = r.error || r.value; return r.value; }
</script>
