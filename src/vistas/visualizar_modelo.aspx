<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="visualizar_modelo.aspx.cs" Inherits="jallelor.vistas.visualizar_modelo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Visualizar modelo</title></head>
<body>
    <form id="form1" runat="server">
        <div id="visor"></div>
    </form>
</body>
</html>
