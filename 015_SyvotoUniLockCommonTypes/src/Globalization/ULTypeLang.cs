using System;
using System.Collections.Generic;
using System.Globalization;

namespace Syvoto.UniLock.Common.Types.Globalization
{
    /// <summary>
    /// This class holds a collection of values for a particular type
    /// For example. T_Type = Enum, Value = EnumValue   
    /// </summary>
    public class ULTypeLang<T_Type>
    {
        /// <summary>
        /// Outer key is the culture name, inner key the value. Only the construction culture is
        /// ever added as an outer key.
        /// </summary>
        Dictionary<string, Dictionary<T_Type, string>> m_langDictionary;

        public ULTypeLang(CultureInfo Culture)
        {
            this.InitLang(Culture.Name);   
        }
        public ULTypeLang(string CultureName)
        {
            this.InitLang(CultureName);   
        }

        private void InitLang(string CultureName)
        {
            this.m_langDictionary = new Dictionary<string, Dictionary<T_Type, string>>();
            this.m_langDictionary.Add(CultureName, new Dictionary<T_Type, string>());
        }
        /// <summary>
        /// This function looks in the dictionary for the language string for the type
        /// based on the CurrentUICulture
        /// 
        /// If an unsupported Type is provided, the value returned is equal to "Language String Missing"
        /// </summary>
        /// <param name="Value">The Type value, i.e. Enum value to lookup</param>
        /// <param name="CurrentUICulture">The current cultre</param>
        /// <returns>Language specific string</returns>
        public string GetString(T_Type Value, CultureInfo CurrentUICulture)
        {
            // Also returned for any other culture, so callers cannot tell a missing culture from a
            // missing value.
            string returnString = "Language String Missing";
            if (this.m_langDictionary.ContainsKey(CurrentUICulture.Name) && 
                this.m_langDictionary[CurrentUICulture.Name].ContainsKey(Value))
            {
                returnString = this.m_langDictionary[CurrentUICulture.Name][Value];
            }
            return returnString;
        }

        /// <summary>
        /// Adds a entry into the language dictionary
        /// </summary>
        /// <param name="Culture">The culture under which the strings of a particular language is associated.
        /// </param>
        /// <param name="Value">The particular value that will be in the dictionary and linked to a string.</param>
        /// <param name="LangString">The string linked to the particular value and specific culture</param>
        /// <returns>Returns true if the entry is created, false otherwise</returns>
        public bool Add(CultureInfo Culture, T_Type Value, string LangString)
        {
            bool returnValue = false;
            // Succeeds only for the culture given to the constructor, matched by exact Name, so
            // adding under "en" to an "en-US" instance returns false. A duplicate Value also
            // returns false and keeps the first string.
            if (this.m_langDictionary.ContainsKey(Culture.Name) && 
                !this.m_langDictionary[Culture.Name].ContainsKey(Value))
            {
                this.m_langDictionary[Culture.Name].Add(Value, LangString);
                returnValue = true;
            }
            return returnValue;
        }
    }
}
