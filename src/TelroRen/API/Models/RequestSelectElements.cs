/*
 * Request body with the active file and the element ids to select.
 */
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class RequestSelectElements
    {
        public string activeFileName { get; set; }
        public List<int> elements { get; set; }
    }
}
