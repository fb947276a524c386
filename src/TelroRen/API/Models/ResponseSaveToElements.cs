/*
 * Reply for a write request; failedElementsIds starts empty, so a reply with no failures carries
 * an empty list.
 */
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class ResponseSaveToElements : Response
    {
        public IList<int> failedElementsIds { get; set; }

        public ResponseSaveToElements()
        {
            failedElementsIds = new List<int>();
        }
    }
}
