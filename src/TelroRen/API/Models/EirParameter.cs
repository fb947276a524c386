/*
 * Parameter definition, plus WriteParameter, which adds a value to write. The constructor fills
 * every field, so an instance built by the deserializer from JSON that omits fields has empty
 * strings and a SaprFields object instead of nulls.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Renga;
using System;
using System.Web;


namespace TelroRen.API.Models
{
    public class EirParameter
    {
        public string name { get; set; }
        public SaprFields saprFields { get; set; }
        public bool isRequired { get; set; }
        public string checkRegexp { get; set; }
        public Guid id { get; set; }
        public string displayUnit { get; set; }
        /// <summary>
        /// StringEnumConverter writes and reads type as its enum name instead of a number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EirParameterType type { get; set; }

        public EirParameter()
        {
            saprFields = new SaprFields();
            isRequired = false;
            checkRegexp = string.Empty;
            name = string.Empty;
            id = Guid.Empty;
            displayUnit = string.Empty;
            type = EirParameterType.parameter;
        }




    }

    public class WriteParameter : EirParameter
    {
        public string value { get; set; }
        /// <summary>
        /// When false, WriteParametersValueToModelObjects skips any matching property the element
        /// already has, so nothing is written for that parameter.
        /// </summary>
        public bool overwriteExistingValue { get; set; }

    }
}
