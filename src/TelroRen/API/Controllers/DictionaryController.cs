/*
 * Serves two Web API GET actions that publish the host's built-in object categories and built-in
 * parameter identifiers as name and code pairs. Each action asks
 * RengaDictionary.GetRengaDictionaryValues for the entries of one type, Renga.ObjectTypes or
 * Renga.ParameterIds. It then copies every entry's name and value into the response list.
 */
using TelroRen.RengaUtils;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Cors;
using Renga;
using TelroRen.API.Models;

namespace TelroRen.API.Controllers
{
    /// <summary>
    /// CORS is open to any origin, header and method, so a browser page served from another origin
    /// can call these actions.
    /// </summary>
    [EnableCors(origins: "*", headers: "*", methods: "*")]

    public class DictionaryController : ApiController
    {
        [ActionName("GetAllBuiltInCategories")]
        [HttpGet]
        public ResponseDictCategories GetAllBuiltInCategories()
        {
            ResponseDictCategories resp = new ResponseDictCategories();

            List < Dictionary<string, string> > valuesList = RengaDictionary.GetRengaDictionaryValues(typeof(Renga.ObjectTypes));

            foreach (Dictionary<string, string> valuesDict in valuesList)
            {
                // The keys name and value are indexed directly, so an entry missing either key
                // throws KeyNotFoundException.
                resp.categories.Add(new DictCategories
                {
                    name = valuesDict["name"],
                    code = valuesDict["value"]
                });
            }
            return resp;
        }

        [ActionName("GetAllBuiltInParameters")]
        [HttpGet]
        public ResponseDictParameters GetAllBuiltInParameters()
        {
            ResponseDictParameters resp = new ResponseDictParameters();

            List<Dictionary<string, string>> valuesList = RengaDictionary.GetRengaDictionaryValues(typeof(Renga.ParameterIds));

            foreach (Dictionary<string, string> valuesDict in valuesList)
            {
                // Same mapping as the categories action: the entry's value becomes the code sent
                // to the client.
                resp.parameters.Add(new DictParameters
                {
                    name = valuesDict["name"],
                    code = valuesDict["value"]
                });
            }
            return resp;
        }
    }
}
