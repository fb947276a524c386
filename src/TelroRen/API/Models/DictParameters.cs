/*
 * Data holder for one parameter entry, pairing a display name with a code.
 */
using System.Web;
namespace TelroRen.API.Models
{
    public class DictParameters
    {
        public string name { get; set; }
        public string code { get; set; }
    }
}
