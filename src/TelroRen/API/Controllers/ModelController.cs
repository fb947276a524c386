/*
 * Exposes the Web API routes under api/model that a client uses to inspect and edit the model open
 * in the host. Status reports the open project and the host version; check filters elements and
 * reports their parameters; select sets the host selection. CreateParameter adds a property to
 * chosen elements, and SaveToElements writes parameter values into them. The actions hand the
 * model work to static TelroRen helpers, and all except check and select raise the shared
 * WebServer.isBusy flag around it.
 */
using TelroRen.API.Models;
using TelroRen.RengaModels;
using TelroRen.RengaUtils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Cors;
using Renga;

namespace TelroRen.API.Controllers
{
    /// <summary>
    /// CORS is open to any origin, header and method, as in DictionaryController.
    /// </summary>
    [EnableCors(origins: "*", headers: "*", methods: "*")]

    public class ModelController : ApiController
    {
        /// <summary>
        /// Two routes map to this action, so a GET to api/model/ returns the same answer as
        /// api/model/status.
        /// </summary>
        [Route("api/model/status")]
        [Route("api/model/")]
        [ActionName("status")]
        [HttpGet]
        public LinkStatus Status()
        {
            // isBusy is set before any host call and cleared on each of the two return paths: the
            // early null-project return and the normal end.
            WebServer.isBusy = true;
            // Starts as Failed, so the null-project path returns Failed with every other field
            // left as constructed.
            LinkStatus ret = new LinkStatus { status = Response.ResponseStatus.Failed };
            IProject project = WebServer.RengaApp.Project;
            if (project == null) { WebServer.isBusy = false; return ret; }

            ret.activeDocument.title = project.ProjectInfo.Name;
            ret.activeDocument.filePath = project.FilePath;

            // Only one project is reported as opened: the list holds just the active document.
            ret.openedDocuments = new List<OpenProject> { ret.activeDocument };
            ret.status = Response.ResponseStatus.Success;

            // Only Major and BuildNumber of the version are sent, each converted to a decimal
            // string.
            ret.appVersion.versionNumber = WebServer.RengaApp.Version.Major.ToString();
            ret.appVersion.versionBuild = WebServer.RengaApp.Version.BuildNumber.ToString();

            WebServer.isBusy = false;

            return ret;
        }

        /// <summary>
        /// Four actions here are named Post and are told apart by their routes and body types; none
        /// has an HttpPost attribute, so Web API's name convention makes them answer POST.
        /// </summary>
        [Route("api/model/check")]
        [ActionName("check")]
        public ResponseCheckElements Post([FromBody] RequestCheckElements request)
        {
            TelroRen.Logger.LogToFile("Filter elements...");

            ResponseCheckElements ret = new ResponseCheckElements();
            List<RengaElementsWithParameters> rengaElementsWithParameters = new List<RengaElementsWithParameters>();

            List<RengaElement> filteredRengaElement = TelroRen.FilterElements(request.eirElement.filter); 
            List<ResponseElement> responseElements = new List<ResponseElement>();
            // totalElements is the size of the filtered list, taken before CheckElementParameters
            // runs on it.
            int totalElements = filteredRengaElement.Count;

            TelroRen.Logger.LogToFile(string.Format("Filtered {0} elements", totalElements));
            ret.totalElements = totalElements;
            // The list is attached now and filled by the loop below; because it is the same
            // object, the response carries every element added later.
            ret.elements = responseElements;

            rengaElementsWithParameters = TelroRen.CheckElementParameters(filteredRengaElement, request.eirElement.parameters);

            TelroRen.Logger.LogToFile(String.Format("Filtered {0} elements with parameters", rengaElementsWithParameters.Count.ToString()));

            List<int> ids = new List<int>();
            foreach (var rep in rengaElementsWithParameters)
            {
                ResponseElement respElem = new ResponseElement();
                List<ResponseCheckParameter> respParams = new List<ResponseCheckParameter>();
                // Attached before the inner loop fills it, so the parameters added below end up on
                // this element.
                respElem.parameters = respParams;
                respElem.id = rep.id;
                respElem.familyName = rep.name;
                // Turns the stored category code back into its built-in name, using the
                // Renga.ObjectTypes dictionary that DictionaryController also publishes.
                respElem.category = RengaDictionary.GetNameFromDictionary(typeof(Renga.ObjectTypes), rep.category);
                respElem.typeName = rep.type;

                TelroRen.Logger.LogToFile(rep.parameters.Count.ToString());

                // Ids of all reported elements are collected so that GetAllParameters can gather
                // their parameters in one call after the loop.
                ids.Add(rep.id);

                foreach (var rp in rep.parameters)
                {
                    TelroRen.Logger.LogToFile(rp.id.ToString());
                    SaprFieldsFullness saprFieldsFullness = TelroRen.GetRengaSaprFields(rp);
                    // multipleFound and wasFilled are always false and checkRegexp always true
                    // here; only id, name, value, presence and saprFieldsFullness come from the
                    // element.
                    respParams.Add(new ResponseCheckParameter
                    {
                        id = rp.id,
                        name = rp.name,
                        value = rp.parameterValue,
                        present = rp.isPresent,
                        multipleFound = false,
                        wasFilled = false,
                        checkRegexp = true,
                        saprFieldsFullness = saprFieldsFullness
                    });
                }

                responseElements.Add(respElem);
            }

            List<EirParameter> respParameters = TelroRen.GetAllParameters(ids);
            ret.parameters = respParameters;

            return ret;
        }

        [Route("api/model/select")]
        [ActionName("select")]
        public Response Post([FromBody] RequestSelectElements request)
        {
            TelroRen.Logger.LogToFile("Select elements...");

            Response ret = new Response();

            // status is changed only when no element was selected; otherwise it keeps the value
            // the Response starts with.
            List<int> selectedElements = TelroRen.SelectModelObjectsByIds(request.elements);
            if (selectedElements.Count == 0)
            {
                ret.status = Response.ResponseStatus.Failed;
            }

            TelroRen.Logger.LogToFile(String.Format("Select {0} elements...", selectedElements.Count));

            return ret;
        }

        [Route("api/model/CreateParameter")]
        [ActionName("CreateParameter")]
        public Response Post([FromBody] RequestCreateParameter request)
        {
            TelroRen.Logger.LogToFile("Start create new parameter...");

            Response ret = new Response();
            bool result = false;

            // isBusy is cleared once the helper returns, whatever its result.
            WebServer.isBusy = true;

            RengaProperty property = new RengaProperty();
            property.name = request.parameterDefinition.name;
            // Type and value type come from saprFields on the definition; only the name is taken
            // from the definition itself.
            property.parameterType = request.parameterDefinition.saprFields.rengaParameterType;
            property.parameterValueType = request.parameterDefinition.saprFields.rengaParameterValueType;

            result = TelroRen.CreateModelProperty(request.elements.ToList(), property);
            // Unlike SaveToElements, this action never sets Success, so on success the status
            // stays at the Response's starting value.
            if (!result) ret.status = Response.ResponseStatus.Failed;

            WebServer.isBusy = false;

            return ret;
        }


        [Route("api/model/SaveToElements")]
        [ActionName("SaveToElements")]
        public ResponseSaveToElements Post([FromBody] RequestSaveToElements request)
        {
            ResponseSaveToElements ret = new ResponseSaveToElements();

            WebServer.isBusy = true;

            // Success is set first and is overwritten only when the write reports false.
            ret.status = Response.ResponseStatus.Success;

            // ToList hands the helper new lists built from the request's collections.
            bool result = TelroRen.WriteParametersValueToModelObjects(request.elements.ToList(), request.parameters.ToList());
            if (!result) ret.status = Response.ResponseStatus.Failed;

            WebServer.isBusy = false;

            return ret;
        }


    }
}
