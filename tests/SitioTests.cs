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
    static readonly HttpClient cliente = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080") };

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
}
