using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Owin;

using System.Web.Http;

using TelroRen.API.Models;
using Renga;
using System.Collections.Generic;
using System.Linq;

using TelroRen.RengaModels;
using TelroRen.RengaUtils;


namespace TelroRen.API
{
    public class Startup
    {
        // This code configures Web API. The Startup class is specified as a type
        // parameter in the WebApp.Start method.
        public void Configuration(IAppBuilder appBuilder)
        {
            // Configure Web API for self-host.
           var config = new HttpConfiguration();


            // Removing application/xml leaves JSON as the formatter for requests that ask for XML.
            var xmlFormatter = config.Formatters.XmlFormatter;
            var type = xmlFormatter.SupportedMediaTypes.FirstOrDefault(t => t.MediaType == "application/xml");
            xmlFormatter.SupportedMediaTypes.Remove(type);

            // EnableCors only turns CORS on; controllers still need their own CORS attributes.
            config.EnableCors();

            // Routes are controller/action/id, with id optional.
            config.Routes.MapHttpRoute(
                name: "IrmaPluginAPI",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
                );


            appBuilder.UseWebApi(config);
        }

    }
}
