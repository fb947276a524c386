/*
 * Reply carrying a category list, which starts empty so an unfilled reply serializes an empty
 * array rather than null.
 */
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class ResponseDictCategories : Response
    {
        public IList<DictCategories> categories { get; set; }
        public ResponseDictCategories()
        {
            categories = new List<DictCategories>();
        }
    }
}
