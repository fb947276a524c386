// Stand-in for Web API CORS (the package Microsoft.AspNet.WebApi.Cors, which is not served): for a request
// with an Origin header to a controller that carries EnableCors, a preflight OPTIONS is answered with the
// attribute's allowed origins, methods and headers, and other responses get Access-Control-Allow-Origin.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Cors;

namespace System.Web.Http.Cors
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class EnableCorsAttribute : Attribute
    {
        internal readonly string Origins;
        internal readonly string Headers;
        internal readonly string Methods;

        public EnableCorsAttribute(string origins, string headers, string methods)
        {
            Origins = origins;
            Headers = headers;
            Methods = methods;
        }
    }

    internal class CorsMessageHandler : DelegatingHandler
    {
        private readonly HttpConfiguration configuration;

        internal CorsMessageHandler(HttpConfiguration configuration)
        {
            this.configuration = configuration;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            EnableCorsAttribute cors = request.Headers.Contains("Origin") ? ControllerPolicy(request) : null;
            if (cors == null)
            {
                return await base.SendAsync(request, cancellationToken);
            }

            if (request.Method == HttpMethod.Options && request.Headers.Contains("Access-Control-Request-Method"))
            {
                HttpResponseMessage preflight = new HttpResponseMessage(HttpStatusCode.OK);
                preflight.Headers.Add("Access-Control-Allow-Origin", cors.Origins);
                preflight.Headers.Add("Access-Control-Allow-Methods", cors.Methods);
                preflight.Headers.Add("Access-Control-Allow-Headers", cors.Headers);
                return preflight;
            }

            HttpResponseMessage response = await base.SendAsync(request, cancellationToken);
            // Sends the attribute's origins as given without checking the request's Origin, unlike
            // Web API CORS, which answers only an allowed origin by echoing it, or * for any.
            response.Headers.Add("Access-Control-Allow-Origin", cors.Origins);
            return response;
        }

        /// <summary>
        /// The EnableCors attribute of the controller that the request is routed to, or null.
        /// </summary>
        private EnableCorsAttribute ControllerPolicy(HttpRequestMessage request)
        {
            var routeData = configuration.Routes.GetRouteData(request);
            if (routeData == null)
            {
                return null;
            }
            request.SetRouteData(routeData);
            try
            {
                // Only the controller class's attribute counts here, unlike Web API CORS, which
                // also reads it from action methods.
                return configuration.Services.GetHttpControllerSelector().SelectController(request)
                    .GetCustomAttributes<EnableCorsAttribute>().FirstOrDefault();
            }
            catch (HttpResponseException)
            {
                return null;
            }
        }
    }
}

namespace System.Web.Http
{
    public static class CorsHttpConfigurationExtensions
    {
        public static void EnableCors(this HttpConfiguration configuration)
        {
            configuration.MessageHandlers.Add(new CorsMessageHandler(configuration));
        }
    }
}
