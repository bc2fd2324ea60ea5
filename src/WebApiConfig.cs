/*
 * Sets up Web API routing. Attribute routes are mapped first, which is what makes [Route] paths
 * such as api/forge/modelderivative/jobs reachable. The conventional api/{controller}/{id} route
 * with an optional id follows.
 */
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;


namespace jallelor
{
  public static class WebApiConfig
  {
    public static void Register(HttpConfiguration config)
    {
      // Web API routes
      config.MapHttpAttributeRoutes();

      // this is classic DefaultApi
      config.Routes.MapHttpRoute(
          name: "DefaultApi",
          routeTemplate: "api/{controller}/{id}",
          defaults: new { id = RouteParameter.Optional }
      );
    }
  }

}
