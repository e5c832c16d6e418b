<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Index.aspx.cs" Inherits="Index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Time and Attendance - Login</title>
    <link href="dist/css/site.css" rel="stylesheet" />
</head>
<body class="login-page">
    <form id="form1" runat="server" class="login-box">
        <h2>Time and Attendance</h2>
        <p><asp:Label ID="lblUserId" runat="server" AssociatedControlID="txtUserId" Text="User ID" /><br />
            <asp:TextBox ID="txtUserId" runat="server" MaxLength="50" /></p>
        <p><asp:Label ID="lblPassword" runat="server" AssociatedControlID="txtPassword" Text="Password" /><br />
            <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" MaxLength="100" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
        <p><asp:Label ID="lblMessage" runat="server" CssClass="login-message" /></p>
    </form>
</body>
</html>
