// Stand-in for Autodesk's authentication and Model Derivative servers, which can't be reached from here.
// It answers only the two calls that the site makes through Autodesk.Forge:
//   POST /authentication/v1/authenticate     -> a new token for the client id and secret it was started with
//   POST /modelderivative/v2/designdata/job  -> the job accepted for the request's urn and output
// Usage: mono forge.exe <prefix, e.g. http://127.0.0.1:9100/> <client id> <client secret>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

class ForgeStub
{
    static void Main(string[] args)
    {
        var tokens = new HashSet<string>();
        var json = new JavaScriptSerializer();
        var listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        while (true) {
            var ctx = listener.GetContext();
            string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
            int status = 404;
            object answer = new { message = "not found" };
            try {
                if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath == "/authentication/v1/authenticate") {
                    var form = HttpUtility.ParseQueryString(body);
                    status = 401;
                    answer = new { message = "invalid client" };
                    if (form["client_id"] == args[1] && form["client_secret"] == args[2]) {
                        string token = Guid.NewGuid().ToString("N");
                        tokens.Add(token);
                        status = 200;
                        answer = new { access_token = token, token_type = "Bearer", expires_in = 3599 };
                    }
                } else if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath == "/modelderivative/v2/designdata/job") {
                    string auth = ctx.Request.Headers["Authorization"] ?? "";
                    var job = json.Deserialize<Dictionary<string, object>>(body);
                    var input = job != null && job.ContainsKey("input") ? job["input"] as Dictionary<string, object> : null;
                    if (!auth.StartsWith("Bearer ") || !tokens.Contains(auth.Substring(7))) {
                        status = 401;
                        answer = new { message = "invalid token" };
                    } else if (input == null || !input.ContainsKey("urn") || string.IsNullOrEmpty(input["urn"] as string)) {
                        status = 400;
                        answer = new { message = "input.urn is required" };
                    } else {
                        status = 200;
                        answer = new { result = "created", urn = input["urn"], acceptedJobs = new { output = job.ContainsKey("output") ? job["output"] : null } };
                    }
                }
            } catch (ArgumentException ex) {
                status = 400;
                answer = new { message = ex.Message };
            }
            byte[] bytes = Encoding.UTF8.GetBytes(json.Serialize(answer));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
