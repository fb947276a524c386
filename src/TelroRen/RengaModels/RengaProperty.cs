/*
 * Describes a property to create. Each new instance gets a fresh random id, an empty value and
 * isPresent true.
 */
using System;

namespace TelroRen.RengaModels
{
    public class RengaProperty
    {
        public Guid id { get; set; }
        public string name { get; set; }
        public string parameterType { get; set; }
        public string parameterValueType { get; set; }
        public string parameterValue { get; set; }
        public bool isPresent { get; set; }

        public RengaProperty()
        {
            id = Guid.NewGuid();
            parameterValue = string.Empty;
            isPresent = true;
        }
         
    }
}
