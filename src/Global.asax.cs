/*
 * Configures the site at startup: points the Forge client at the base URL from configuration, then
 * registers Web API, global filters and the default MVC route.
 */
using System.Configuration;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace jallelor
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Set first, so every later Forge call goes to FORGE_BASE_URL.
            Autodesk.Forge.Client.Configuration.Default.ApiClient = new Autodesk.Forge.Client.ApiClient(ConfigurationManager.AppSettings["FORGE_BASE_URL"]);
            GlobalConfiguration.Configure(WebApiConfig.Register);
            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteTable.Routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
