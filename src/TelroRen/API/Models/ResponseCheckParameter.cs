/*
 * Result of checking one parameter on one element. The constructor sets a neutral starting state:
 * not present, not filled, no duplicates found, not read-only, all SaprFieldsFullness flags false
 * and type set to parameter. Only the findings need setting afterwards.
 */
using System;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Renga;

namespace TelroRen.API.Models
{
    public class ResponseCheckParameter
    {
        public Guid id { get; set; }
        public string name { get; set; }
        public string value { get; set; }
        public bool present { get; set; }
        public bool multipleFound { get; set; }
        public bool wasFilled { get; set; }
        public bool checkRegexp { get; set; }
        public SaprFieldsFullness saprFieldsFullness { get; set; }
        public bool isTypeParameter { get; set; }
        public bool isReadOnly { get; set; }
        public string displayUnit { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public EirParameterType type { get; set; }

        public ResponseCheckParameter()
        {
            id = Guid.Empty;
            isTypeParameter = false;
            name = string.Empty;
            value = string.Empty;
            displayUnit = string.Empty;
            present = false;
            multipleFound = false;
            wasFilled = false;
            // checkRegexp is the only flag that starts true; it must be set false explicitly to
            // report a mismatch.
            checkRegexp = true;
            saprFieldsFullness = new SaprFieldsFullness();
            isReadOnly = false;
            type = EirParameterType.parameter;
        }
    }
}
