/*
 * SaprFields holds three mapping strings for a parameter, each starting empty. SaprFieldsFullness
 * holds one flag per field; TelroRen.GetRengaSaprFields sets each flag when the matching value is
 * non-empty, with rengaParameterTypeValue standing for parameterValueType.
 */
using System.Web;

namespace TelroRen.API.Models
{
    public class SaprFields
    {
        /// <summary>
        /// TelroRen passes this string to Guid.Parse, so an empty value makes that call throw.
        /// </summary>
        public string rengaGUID { get; set; }
        public string rengaParameterType { get; set; }
        public string rengaParameterValueType { get; set; }


        public SaprFields()
        {
           rengaGUID = string.Empty;
           rengaParameterType = string.Empty;
           rengaParameterValueType = string.Empty;
        }
    }

    public class SaprFieldsFullness
    {
        public bool rengaGUID { get; set; }
        public bool rengaParameterType { get; set; }
        public bool rengaParameterTypeValue { get; set; }


        public SaprFieldsFullness()
        {
            rengaGUID = false;
            rengaParameterType = false;
            rengaParameterTypeValue = false;
        }
    }

}
