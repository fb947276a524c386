/*
 * Request body naming the active file and the element filter with its parameters.
 */
using System.Web;

namespace TelroRen.API.Models
{
    public class RequestCheckElements
    {
        public string activeFileName { get; set; }
        public EirElement eirElement { get; set; }
    }

}
