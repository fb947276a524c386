/*
 * Uses reflection to treat a type's static properties as a name-to-Guid table.
 * GetGuidFromDictionary maps a property name to its Guid, GetNameFromDictionary scans values to
 * find the name, and GetRengaDictionaryValues lists every name and value pair.
 */
using Renga;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TelroRen.RengaUtils
{
    public static class RengaDictionary
    {

        public static List<Dictionary<string,string>> GetRengaDictionaryValues(Type type)
        {
            List<Dictionary<string, string>> dict = new List<Dictionary<string, string>>();
            
            PropertyInfo[] props = type.GetProperties();
            foreach (PropertyInfo prop in props)
            {
                // GetValue(null) reads a static property; an instance property on the type makes
                // it throw.
                Dictionary<string, string> propValues = new Dictionary<string, string>
                {
                    ["name"] = prop.Name,
                    ["value"] = prop.GetValue(null).ToString()
                };
                dict.Add(propValues);
            }

            return dict;
        }

        public static Guid GetGuidFromEnum(Type rengaEnum, string key)
        {
            Guid guid = System.Guid.Empty;

            return guid;
        }

        public static Guid GetGuidFromDictionary(Type type, string name)
        {
            PropertyInfo prop = type.GetProperty(name);
            // An unknown name returns Guid.Empty, which CheckRengaElementParameter treats as "skip
            // this parameter".
            if (prop == null)
            {
                return Guid.Empty;
            }
            object guid = prop.GetValue(null);
            
           // Going through ToString accepts either a Guid value or a Guid-formatted string.
           return System.Guid.Parse(guid.ToString());
        }

        public static string GetNameFromDictionary(Type type, string value)
        {
            PropertyInfo[] props = type.GetProperties();
            foreach (PropertyInfo prop in props)
            {
                // Parsing and reformatting value lets the comparison ignore letter case and
                // braces. A non-Guid value throws on the first property, and a type with no
                // properties returns empty without parsing.
                if (prop.GetValue(null).ToString() == System.Guid.Parse(value).ToString())
                {
                    return prop.Name;
                }  
            }

            return String.Empty;
        }
    }
}
