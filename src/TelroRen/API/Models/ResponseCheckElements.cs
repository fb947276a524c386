/*
 * Reply shape for an element check: the matched elements, each with its per-parameter results, the
 * parameter definitions that were checked and a total element count.
 */
using System.Collections.Generic;
using System.Web;




namespace TelroRen.API.Models
{
    public class ResponseCheckElements
    {
        public IEnumerable<ResponseElement> elements { get; set; }
        public IEnumerable<EirParameter> parameters { get; set; }
        public int totalElements { get; set; }
    }

    public class ResponseElement
    {
        public int id { get; set; }
        public IEnumerable<ResponseCheckParameter> parameters { get; set; }
        public string typeName { get; set; }
        public string familyName { get; set; }
        public string category { get; set; }

    }

}
