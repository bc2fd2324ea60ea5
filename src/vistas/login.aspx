<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="jallelor.vistas.login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Iniciar sesion</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager runat="server" />
        <asp:Label ID="lbIdUsuario" runat="server" AssociatedControlID="txtIdUsuario" Text="Correo" />
        <asp:TextBox ID="txtIdUsuario" runat="server" />
        <asp:Label ID="lbIdContrasena" runat="server" AssociatedControlID="txtIdContrasena" Text="Contrasena" />
        <asp:TextBox ID="txtIdContrasena" runat="server" TextMode="Password" />
        <asp:CheckBox ID="chkIdRecordar" runat="server" Text="Recordar" />
        <asp:Button ID="btnIniciarSesion" runat="server" Text="Iniciar sesion" OnClick="Iniciar_Sesion_Click" />
    </form>
</body>
</html>
