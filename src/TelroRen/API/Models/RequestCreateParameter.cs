/*
 * Request body naming the active file, the target element ids and the parameter definition to
 * create on them.
 */
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class RequestCreateParameter
    {
        public string activeFileName { get; set; }
        public IList<int> elements { get; set; }
        public EirParameter parameterDefinition { get; set; }
    }
}
