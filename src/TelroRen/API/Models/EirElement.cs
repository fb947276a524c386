/*
 * Bundles an identifier with one filter and the list of parameter definitions that go with it.
 */
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class EirElement
    {
        public string uuid { get; set; }
        public EirFilter filter { get; set; }
        public List<EirParameter> parameters { get; set; }
    }
}
