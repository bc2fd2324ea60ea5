/*
 * Exposes one Web API endpoint that starts a Model Derivative translation of an uploaded object
 * into SVF with both 2D and 3D views. The request body is bound to TranslateObjectModel. A token
 * is fetched from OAuthController and attached to a DerivativesApi client. The job payload is then
 * posted, and whatever the service answers is returned to the caller unchanged.
 */
using Autodesk.Forge;
using System;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;


namespace jallelor.Controllers
{
    public class ModelDerivativeController : ApiController
    {
        // ModelDerivative web API
        /// <summary>
        /// Arguments the HTTP body to translate the object
        /// </summary>
        public class TranslateObjectModel
        {
            public string bucketKey { get; set; }
            public string objectName { get; set; }
        }
        /// <summary>
        /// Submits translation job to Model Derivative API.
        /// </summary>
        [HttpPost]
        [Route("api/forge/modelderivative/jobs")]
        public async Task<dynamic> TranslateObject([FromBody] TranslateObjectModel objModel)
        {
            // The token is typed dynamic, so the access_token member read further down is resolved
            // at run time and fails then if the returned object lacks it.
            dynamic oauth = await OAuthController.GetInternalAsync();

            // prepare the payload
            var views = new System.Collections.Generic.List<Autodesk.Forge.Model.JobPayloadItem.ViewsEnum>{Autodesk.Forge.Model.JobPayloadItem.ViewsEnum._2d, Autodesk.Forge.Model.JobPayloadItem.ViewsEnum._3d};
            // The payload pairs one input, the object name taken from the body, with one output
            // item of type Svf that requests both the 2d and 3d views built just above.
            var postModelJobInput = new Autodesk.Forge.Model.JobPayload(
                new Autodesk.Forge.Model.JobPayloadInput(objModel.objectName),
                new Autodesk.Forge.Model.JobPayloadOutput(new System.Collections.Generic.List<Autodesk.Forge.Model.JobPayloadItem>()
                    {
                    new Autodesk.Forge.Model.JobPayloadItem(Autodesk.Forge.Model.JobPayloadItem.TypeEnum.Svf, views)
                    }));

            // start the translation job
            Autodesk.Forge.DerivativesApi api = new Autodesk.Forge.DerivativesApi();
            // The token must be on the client's configuration before TranslateAsync is called,
            // because that call reads it to authorize the request.
            api.Configuration.AccessToken = oauth.access_token;
            // The service response is awaited and passed straight back as the action's dynamic
            // result, with no check of the job status.
            return await api.TranslateAsync(postModelJobInput);
        }
    }
}
