using System;
using System.Globalization;
using System.Threading;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// The program's language: Danish field names for a Danish culture, English for any other.
    /// </summary>
    public static class CultureUtils
    {
        public static FieldNameCulture GetCurrentFieldNameCulture()
        {
            return Thread.CurrentThread.CurrentUICulture.Name.GetFieldNameCulture();
        }

        public static FieldNameCulture GetFieldNameCulture(this string ietfLanguageTag)
        {
            return string.Equals(ietfLanguageTag, "da-DK", StringComparison.OrdinalIgnoreCase)
                   || string.Equals(ietfLanguageTag, "da", StringComparison.OrdinalIgnoreCase)
                ? FieldNameCulture.FieldShowCultureDK
                : FieldNameCulture.FieldShowCultureEng;
        }

        /// <summary>
        /// Sets the culture and UI culture of the calling thread and of threads started later, and
        /// the calendar settings of <see cref="ULCulture"/>.
        /// </summary>
        public static void SetCulture(string ietfLanguageTag)
        {
            CultureInfo culture = CultureInfo.CreateSpecificCulture(ietfLanguageTag);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            ULCulture.Set(culture);
        }

        public static void SetCulture(DomLanguage language)
        {
            SetCulture(language.IetfLanguageTag);
        }
    }
}
