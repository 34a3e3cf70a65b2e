<%@ Page Language="C#" Inherits="renvazo.domain_regdomain" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>domain/regdomain.aspx</title></head>
<body>
<form id="form1" runat="server">
<p>Yearnum: <asp:DropDownList ID="Yearnum" runat="server" /></p>
<p>Password: <asp:TextBox ID="Password" runat="server" /></p>
<p>Email: <asp:TextBox ID="Email" runat="server" /></p>
<p>Name: <asp:TextBox ID="Name" runat="server" /></p>
<p>Ename: <asp:TextBox ID="Ename" runat="server" /></p>
<p>Company: <asp:TextBox ID="Company" runat="server" /></p>
<p>Ecompany: <asp:TextBox ID="Ecompany" runat="server" /></p>
<p>Address: <asp:TextBox ID="Address" runat="server" /></p>
<p>Eaddress: <asp:TextBox ID="Eaddress" runat="server" /></p>
<p>Province: <asp:DropDownList ID="Province" runat="server" /></p>
<p>Eprovince: <asp:TextBox ID="Eprovince" runat="server" /></p>
<p>City: <asp:TextBox ID="City" runat="server" /></p>
<p>Ecity: <asp:TextBox ID="Ecity" runat="server" /></p>
<p>Postzip: <asp:TextBox ID="Postzip" runat="server" /></p>
<p>Tel: <asp:TextBox ID="Tel" runat="server" /></p>
<p>Fax: <asp:TextBox ID="Fax" runat="server" /></p>
<asp:Button ID="reg" runat="server" Text="reg" OnClick="reg_Click" />
</form>
</body>
</html>
