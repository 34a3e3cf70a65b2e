<%@ Page Language="C#" Inherits="renvazo.shopbag" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>shopbag.aspx</title></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="shopbaglist" runat="server"><ItemTemplate><div class="row"><%# Eval("id") %></div></ItemTemplate></asp:Repeater>
</form>
<div id="showinfo"><%= showinfo %></div>
</body>
</html>
