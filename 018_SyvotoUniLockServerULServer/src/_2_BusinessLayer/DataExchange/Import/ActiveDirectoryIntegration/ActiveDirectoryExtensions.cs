using System;
using System.Collections;
using System.DirectoryServices;
using System.Linq;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ActiveDirectoryIntegration
{
    /// <summary>
    /// Reads the directory attributes the import works with from search results and entries.
    /// </summary>
    public static class ActiveDirectoryExtensions
    {
        /// <summary>userAccountControl flag of a disabled account.</summary>
        private const int ACCOUNT_DISABLE = 0x2;

        /// <summary>
        /// The attribute's values as text, joined by the separator; a 16 byte value (objectGUID)
        /// is written as its Guid. Empty when the attribute is missing.
        /// </summary>
        public static string GetPropertyValue(this SearchResult searchResult, string propertyName, string separator = ", ")
        {
            return searchResult.Properties.Contains(propertyName) ? JoinValues(searchResult.Properties[propertyName], separator) : string.Empty;
        }

        public static string GetPropertyValue(this DirectoryEntry directoryEntry, string propertyName, string separator = ", ")
        {
            return directoryEntry.Properties.Contains(propertyName) ? JoinValues(directoryEntry.Properties[propertyName], separator) : string.Empty;
        }

        /// <summary>
        /// The attribute's first value as a date (whenChanged, whenCreated); DateTime.MinValue
        /// when the attribute is missing.
        /// </summary>
        public static DateTime GetDate(this SearchResult searchResult, string propertyName)
        {
            return searchResult.Properties.Contains(propertyName) ? ToDate(searchResult.Properties[propertyName].Cast<object>().FirstOrDefault()) : DateTime.MinValue;
        }

        public static DateTime GetDate(this DirectoryEntry directoryEntry, string propertyName)
        {
            return directoryEntry.Properties.Contains(propertyName) ? ToDate(directoryEntry.Properties[propertyName].Value) : DateTime.MinValue;
        }

        /// <summary>
        /// True when the object changed after the given time; with no time every object counts as
        /// changed.
        /// </summary>
        public static bool HasChanged(this SearchResult searchResult, DateTime? since)
        {
            return !since.HasValue || searchResult.GetDate("whenChanged") > since.Value;
        }

        public static bool IsDisabled(this SearchResult searchResult)
        {
            return searchResult.Properties.Contains("userAccountControl") && IsDisabled(searchResult.Properties["userAccountControl"].Cast<object>().FirstOrDefault());
        }

        public static bool IsDisabled(this DirectoryEntry directoryEntry)
        {
            return directoryEntry.Properties.Contains("userAccountControl") && IsDisabled(directoryEntry.Properties["userAccountControl"].Value);
        }

        /// <summary>
        /// True for an object in the deleted objects (isDeleted is TRUE).
        /// </summary>
        public static bool IsDeleted(this DirectoryEntry directoryEntry)
        {
            return string.Equals(directoryEntry.GetPropertyValue("isDeleted"), "TRUE", StringComparison.InvariantCultureIgnoreCase);
        }

        private static bool IsDisabled(object userAccountControl)
        {
            return userAccountControl != null && (Convert.ToInt32(userAccountControl) & ACCOUNT_DISABLE) != 0;
        }

        private static DateTime ToDate(object value)
        {
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        private static string JoinValues(IEnumerable values, string separator)
        {
            return string.Join(separator, values.Cast<object>().Select(ValueToString));
        }

        private static string ValueToString(object value)
        {
            if (value is byte[] bytes)
            {
                return bytes.Length == 16 ? new Guid(bytes).ToString() : BitConverter.ToString(bytes).Replace("-", string.Empty);
            }
            return Convert.ToString(value);
        }
    }
}
