/*
 * Data holder for one category entry; parentCategory starts as an empty string rather than null.
 */
using System.Web;



namespace TelroRen.API.Models
{
    public class DictCategories
    {
        public string name { get; set; }
        public string code { get; set; }
        public string parentCategory { get; set; } = "";
    }
}
