/*
 * Reply carrying a parameter list, which starts empty so an unfilled reply serializes an empty
 * array rather than null.
 */
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class ResponseDictParameters : Response
    {
        public IList<DictParameters> parameters { get; set; }
        public ResponseDictParameters()
        {
            parameters = new List<DictParameters>();
        }
    }
}
