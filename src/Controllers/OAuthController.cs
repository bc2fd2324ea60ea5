using Autodesk.Forge;
using System.Configuration;
using System.Threading.Tasks;
using System.Web.Http;

namespace jallelor.Controllers
{
    public class OAuthController : ApiController
    {
        /// <summary>
        /// Get a two-legged token with the scopes that a translation job needs.
        /// </summary>
        public static async Task<dynamic> GetInternalAsync()
        {
            TwoLeggedApi oauth = new TwoLeggedApi();
            return await oauth.AuthenticateAsync(
                ConfigurationManager.AppSettings["FORGE_CLIENT_ID"],
                ConfigurationManager.AppSettings["FORGE_CLIENT_SECRET"],
                "client_credentials",
                new Scope[] { Scope.DataRead, Scope.DataWrite });
        }
    }
}
