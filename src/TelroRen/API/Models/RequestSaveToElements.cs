/*
 * Request body with the active file, the target element ids and the parameter values to write to
 * them.
 */
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class RequestSaveToElements
    {
        public string activeFileName { get; set; }
        public IList<int> elements { get; set; }
        public IList<WriteParameter> parameters { get; set; }

    }
}
