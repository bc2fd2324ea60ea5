<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="registrarse.aspx.cs" Inherits="jallelor.vistas.registrarse" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Registrarse</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager runat="server" />
        <asp:Label ID="lbIdCorreo" runat="server" AssociatedControlID="txtIdCorreo" Text="Correo" />
        <asp:TextBox ID="txtIdCorreo" runat="server" />
        <asp:Label ID="lbIdNombres" runat="server" AssociatedControlID="txtIdNombres" Text="Nombres" />
        <asp:TextBox ID="txtIdNombres" runat="server" />
        <asp:Label ID="lbIDApellidos" runat="server" AssociatedControlID="txtIDApellidos" Text="Apellidos" />
        <asp:TextBox ID="txtIDApellidos" runat="server" />
        <asp:Label ID="lbIdContrasena" runat="server" AssociatedControlID="txtIdContrasena" Text="Contrasena" />
        <asp:TextBox ID="txtIdContrasena" runat="server" TextMode="Password" />
        <asp:Label ID="lbIdRepetirContrasena" runat="server" AssociatedControlID="txtIdRepetirContrasena" Text="Repetir contrasena" />
        <asp:TextBox ID="txtIdRepetirContrasena" runat="server" TextMode="Password" />
        <asp:CheckBox ID="chkCorreo" runat="server" Text="Recibir notificaciones por correo" />
        <asp:CheckBox ID="chkTerminoCondiciones" runat="server" Text="Acepto los terminos y condiciones" />
        <asp:Button ID="btnRegistrarse" runat="server" Text="Registrarse" OnClick="Registrarse_Click" />
    </form>
</body>
</html>
