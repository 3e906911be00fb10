using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace Syvoto.UniLock.Common.Types.WatchDog
{
    /// <summary>
    /// Holds text values under upper-cased keys, so keys are effectively case-insensitive. The
    /// Dictionary has no locking, so concurrent callers must synchronise themselves.
    /// </summary>
    public class SystemInformationItem
    {
        private Dictionary<String, String> m_InformationItems;

        /// <summary>
        /// DefaultConstructor for the SystemInformationItem object
        /// </summary>
        public SystemInformationItem()
        {
            m_InformationItems = new Dictionary<string, string>();
        }

        /// <summary>
        /// Update or add a new information-record
        /// </summary>
        /// <param name="keyName">The key value to update</param>
        /// <param name="information">The information</param>
        /// <returns>True if the KeyName/information is new or it's information have changed, false if the information already exist</returns>
        public Boolean Update(String keyName, String information)
        {
            // A null keyName throws here. ToUpper uses the current culture, so the stored form of
            // a key can differ between cultures.
            String mKeyName = keyName.ToUpper();
            Boolean result = false;

            if (m_InformationItems.ContainsKey((mKeyName)))
            {
                // String inequality compares by value. Writing an identical value therefore
                // returns false, which lets callers detect real changes.
                if (m_InformationItems[mKeyName] != information)
                {
                    m_InformationItems[mKeyName] = information;
                    result = true;
                }
            } else
            {
                m_InformationItems.Add(mKeyName, information);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Remove a item from the Dictionary
        /// </summary>
        /// <param name="keyName">The key of the item to remova</param>
        /// <returns>True if successfully false if the key_name isn't found</returns>
        public Boolean Remove(String keyName)
        {
            // Removal uses the same upper-casing as Update, so any casing of the key removes the
            // entry.
            String mKeyName = keyName.ToUpper();
            Boolean result = false;

            if (m_InformationItems.ContainsKey(mKeyName))
            {
                m_InformationItems.Remove(mKeyName);
                result = true;
            }
            
            return result;
        }

        /// <summary>
        /// Create a segragated clone of the SystemInformationItem object
        /// </summary>
        /// <returns>A SystemInformationItem object</returns>
        public SystemInformationItem Copy()
        {
            SystemInformationItem result = new SystemInformationItem();

            // Copies the entries into a new dictionary, so adding to or removing from the copy
            // leaves the original untouched.
            result.m_InformationItems = new Dictionary<string, string>(this.m_InformationItems);

            return result;
        }

        /// <summary>
        /// Concant the Dictionary to a store able string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            foreach (KeyValuePair<string, string> row in m_InformationItems)
            {
                // No separator is written between pairs; for example, A=1 and B=2 give "A => 1B =>
                // 2". The order follows dictionary enumeration.
                result.AppendFormat("{0} => {1}", row.Key, row.Value);
            }

            return result.ToString();
        }

        /// <summary>
        /// Creates a separate copy of the SystemInformationItem object
        /// </summary>
        /// <param name="sourceObject">The object to copy</param>
        /// <returns>The copied object</returns>
        public static SystemInformationItem Copy(SystemInformationItem sourceObject)
        {
            SystemInformationItem result = new SystemInformationItem();

            // A null sourceObject throws here.
            result.m_InformationItems = new Dictionary<string, string>(sourceObject.m_InformationItems);

            return result;
        }

        /// <summary>
        /// Check if the item contains 
        /// </summary>
        /// <param name="truncKey">The truncated key name</param>
        /// <returns>True if found otherwise false</returns>
        public Boolean HasTruncKey(String truncKey)
        {
            // Like the other members, this upper-cases the argument, so any casing of the key
            // finds the entry.
            return m_InformationItems.ContainsKey(truncKey.ToUpper());
        }


        /// <summary>
        /// Retrieve the counter record based on the key-value
        /// </summary>
        /// <param name="keyName">The key to retrieve the value for</param>
        /// <returns>The counter value for the specific key, if not found it returns an empty string</returns>
        public String this[String keyName]
        {
            get {
                String result = String.Empty;
                // A null keyName throws here.
                String key = keyName.ToUpper();

                // A missing key yields an empty string, so absence cannot be told apart from a
                // stored empty value.
                if (m_InformationItems.ContainsKey(key))
                {
                    result = m_InformationItems[key];
                }

                return result;
            }
        }
    }
}
