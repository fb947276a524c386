/*
 * Data holders for element filter conditions as received in requests.
 * TelroRen.ConvertCategoryFilterFromEir reads only category, condition and property from each
 * EirFilterCondition; the remaining fields are carried as received.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TelroRen.API.Models
{
    public class EirFilter
    {
        public bool wasEdited { get; set; }
        public IEnumerable<EirFilterCondition> conditions { get; set; }
    }

    public class EirFilterCondition
    {
        /// <summary>
        /// The @ prefix lets the reserved word serve as the property name, so the serialized key is
        /// operator.
        /// </summary>
        public string @operator { get; set; }
        public string category { get; set; }
        /// <summary>
        /// Compared against a model object's ObjectType when category is "Category".
        /// </summary>
        public Guid property { get; set; }
        public string condition { get; set; }
        public string value { get; set; }
        public string unit { get; set; }
        public string unitClass { get; set; }
        public string fieldTitle { get; set; }
        public string userDefined { get; set; }
        public string validation { get; set; }

    }

     public class IrmaElementFilter
    {
        public bool filterInclude { get; set; }
        public List<EirFilterCondition> conditions { get; set; }

    }
}
