// Pruebas por HTTP contra el sitio arrancado por start.sh (127.0.0.1:8080), como lo usa un navegador.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class SitioTests
{
    /// <summary>
    /// One client is shared by all tests, and relative page paths resolve against this base
    /// address.
    /// </summary>
    static readonly HttpClient cliente = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080") };

    // GET de la pagina y postback de su formulario con __VIEWSTATE y __EVENTVALIDATION
    static HttpResponseMessage Postback(string pagina, params string[] campos)
    {
        string html = cliente.GetStringAsync(pagina).Result;
        // Collects the hidden fields whose names start with two underscores, such as __VIEWSTATE,
        // but only when rendered in the attribute order name, id, value; a field in another order
        // would not be sent back.
        var datos = Regex.Matches(html, "name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .Cast<Match>().Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value)).ToList();
        // campos holds name/value pairs in turn, so an odd count throws on the missing last value.
        for (int i = 0; i < campos.Length; i += 2)
            datos.Add(new KeyValuePair<string, string>(campos[i], campos[i + 1]));
        return cliente.PostAsync(pagina, new FormUrlEncodedContent(datos)).Result;
    }

    static string Texto(HttpResponseMessage r) { return r.Content.ReadAsStringAsync().Result; }

    static string[] Registro(string correo, string nombres)
    {
        // Both password fields match and the terms box is checked, so only correo and nombres
        // change between tests.
        return new[] { "txtIdCorreo", correo, "txtIdNombres", nombres, "txtIDApellidos", "Gil", "txtIdContrasena", "clave1",
            "txtIdRepetirContrasena", "clave1", "chkTerminoCondiciones", "on", "btnRegistrarse", "Registrarse" };
    }

    /// <summary>
    /// A fresh address on each call keeps tests apart from users left in the database by earlier
    /// runs.
    /// </summary>
    static string NuevoCorreo() { return Guid.NewGuid().ToString("N") + "@prueba.co"; }

    [Fact]
    public void InicioMuestraHomePage()
    {
        Assert.Contains("Home Page", cliente.GetStringAsync("/").Result);
    }

    [Fact]
    public void VisualizarModeloAbre()
    {
        Assert.True(cliente.GetAsync("/vistas/visualizar_modelo.aspx").Result.IsSuccessStatusCode);
    }

    [Fact]
    public void RegistraUnaVezCadaCorreo()
    {
        string correo = NuevoCorreo();
        Assert.Contains("alert('Registro Exitoso')", Texto(Postback("/vistas/registrarse.aspx", Registro(correo, "Ana"))));
        // Posting the same address a second time must be refused, so each correo registers only
        // once.
        Assert.Contains("ya ha sido registrado", Texto(Postback("/vistas/registrarse.aspx", Registro(correo, "Ana"))));
    }

    [Fact]
    public void RegistroMarcaLosCamposMalDiligenciados()
    {
        // Sends an invalid address and empty nombres, while apellidos stays valid as a control.
        string html = Texto(Postback("/vistas/registrarse.aspx", Registro("no-es-correo", "")));
        Assert.Contains("alert('Diligencie todos los datos')", html);
        Assert.Contains("style=\"color:Red;\">* Correo<", html);
        Assert.Contains("style=\"color:Red;\">* Nombres<", html);
        // A label is red when its field fails and black when it passes.
        Assert.Contains("style=\"color:Black;\">Apellidos<", html);
    }

    [Fact]
    public void LoginRecordarGuardaLaSesion()
    {
        string correo = NuevoCorreo();
        Postback("/vistas/registrarse.aspx", Registro(correo, "Ana"));
        var sinRecordar = Postback("/vistas/login.aspx", "txtIdUsuario", correo, "txtIdContrasena", "clave1", "btnIniciarSesion", "x");
        Assert.DoesNotContain("alert(", Texto(sinRecordar));
        // Without chkIdRecordar the login must set no cookie at all.
        Assert.False(sinRecordar.Headers.Contains("Set-Cookie"));
        var recordar = Postback("/vistas/login.aspx", "txtIdUsuario", correo, "txtIdContrasena", "clave1", "chkIdRecordar", "on", "btnIniciarSesion", "x");
        Assert.DoesNotContain("alert(", Texto(recordar));
        // Checking remember me must set an AUTH cookie with an expiry, which makes it persistent
        // rather than a session cookie.
        Assert.Contains(recordar.Headers.GetValues("Set-Cookie"), c => c.Contains("AUTH=") && c.Contains("expires="));
    }

    [Fact]
    public void LoginConContrasenaErradaNoEntra()
    {
        string correo = NuevoCorreo();
        Postback("/vistas/registrarse.aspx", Registro(correo, "Ana"));
        var r = Postback("/vistas/login.aspx", "txtIdUsuario", correo, "txtIdContrasena", "otra", "chkIdRecordar", "on", "btnIniciarSesion", "x");
        // A wrong password gets the same message as an unknown user.
        Assert.Contains("alert('Usuario no registrado')", Texto(r));
        Assert.False(r.Headers.Contains("Set-Cookie"));
    }

    [Fact]
    public void TraduceElModeloPedido()
    {
        // Base64 of an object id with the trailing '=' padding stripped, and the GUID makes each
        // request's urn distinct.
        string urn = Convert.ToBase64String(Encoding.UTF8.GetBytes("urn:adsk.objects:os.object:b1/" + Guid.NewGuid() + ".rvt")).TrimEnd('=');
        // The urn is sent as objectName, and the checks below expect it echoed back unchanged as
        // the urn of the created job.
        var r = cliente.PostAsync("/api/forge/modelderivative/jobs", new StringContent("{\"bucketKey\":\"b1\",\"objectName\":\"" + urn + "\"}", Encoding.UTF8, "application/json")).Result;
        string json = Texto(r);
        Assert.True(r.IsSuccessStatusCode, json);
        Assert.Contains("\"urn\":\"" + urn + "\"", json);
        Assert.Contains("\"result\":\"created\"", json);
    }
}
