/*
 * RengaCategoryFilter pairs a category Guid with an include flag, as built by
 * ConvertCategoryFilterFromEir from request conditions. RengaElement bundles one model object's
 * id, name, type and category text with its parameter and property containers, which
 * CheckRengaElementParameter later queries.
 */
using TelroRen.RengaUtils;
using System;
using System.Web;

namespace TelroRen.RengaModels
{
    public class RengaCategoryFilter
    {
        public Guid category { get; set; }
        public bool include { get; set; }

        public RengaCategoryFilter(Guid category, bool include)
        {
            this.category = category;
            this.include = include;
        }
    }

    public class RengaElement
    {
        public int id { get; set; }
        public string category { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public Renga.IParameterContainer parameters { get; set; }
        public Renga.IPropertyContainer properties { get; set; }

        /// <summary>
        /// The argument order is name, type, category. FilterModelObjectByCategory passes the Mark
        /// text as type and ObjectTypeS as category.
        /// </summary>
        public RengaElement(int id, string name, string type, string category, Renga.IParameterContainer parameters, Renga.IPropertyContainer properties)
        {
            this.id = id;
            this.name = name;
            this.type = type;
            this.category = category;
            this.parameters = parameters;
            this.properties = properties;
        }
    }
}
