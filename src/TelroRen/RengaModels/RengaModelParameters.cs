/*
 * Result of reading parameters from one element: its identity plus one RengaParameters entry per
 * lookup. CheckRengaElementParameter fills these, leaving the value empty and isPresent false when
 * the element lacks the item.
 */
using System;
using System.Collections.Generic;

namespace TelroRen.RengaModels
{
    public class RengaElementsWithParameters
    {
        public int id { get; set; }
        public string category { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public List<RengaParameters> parameters { get; set; }
    }

    public class RengaParameters
    {
        public Guid id { get; set; }
        public string name { get; set; }
        public string parameterType { get; set; }
        public string parameterValueType { get; set; }
        public string parameterValue { get; set; }
        public bool isPresent { get; set; }
    }
}
