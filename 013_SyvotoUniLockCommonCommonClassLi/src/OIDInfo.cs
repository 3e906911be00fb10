/*
 * Turns an object identifier into two localized type labels: a general name and a definite form
 * used when referring to one particular object. Two static tables, keyed first by culture name and
 * then by numeric object type, are filled once in the static constructor. Each instance holds an
 * identifier and a culture, and recomputes both labels at construction and on every Culture
 * assignment. Lookup maps the identifier through UniLockOID.GetTypeFromOID to a key and searches
 * the table for the culture's name. An unknown culture or type yields null. Implicit conversions
 * let a long be used where an instance is expected, and back again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    public class OIDInfo
    {
        // When new languages are added, make sure to add the included objects, or it will break!
        private enum ObjectNameDictionary
        {
            /// <summary>
            /// Selects the general-name table; ObjectNameSpecific selects the definite-form table.
            /// </summary>
            ObjectName,
            ObjectNameSpecific
        }

        // Note, that dictionaries in their key are not guaranteed to be reload oupon culture change!
        static readonly Dictionary<string, Dictionary<uint, string>> ObjectNames = new Dictionary<string, Dictionary<uint, string>>()
                                                                    {
                                                                        { "da-DK", new Dictionary<uint, string>() }
                                                                    };

        /// <summary>
        /// Same shape as ObjectNames but holds the definite forms. Both tables carry the same
        /// culture keys and type keys, so the two labels resolve for the same identifiers.
        /// </summary>
        static readonly Dictionary<string, Dictionary<uint, string>> ObjectSpecficNames = new Dictionary<string, Dictionary<uint, string>>()
                                                                    {
                                                                        { "da-DK", new Dictionary<uint, string>() }
                                                                    };
        /// <summary>
        /// Fixed at construction; the implicit long conversion returns it unchanged.
        /// </summary>
        private readonly long m_ObjectOid;
        /// <summary>
        /// Written directly by the constructors; the Culture setter also re-derives both labels.
        /// </summary>
        private CultureInfo m_CurrentCulture;
        /// <summary>
        /// Runs once before the type is first used. Dictionary.Add throws on a duplicate key, so
        /// each type may be added only once per culture table.
        /// </summary>
        static OIDInfo()
        {
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Person, "Person");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Group, "Gruppe");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Settings, "Indstillinger");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Operator, "Operatør");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.OperatorGroup, "Operatørgruppe");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.TimeTable, "Tidstabel");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.KPoint, "K-punkt");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.TimeTableSafetyLevel, "Sikkerhedsniveau tidstabel");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.SpecialDayCalendar, "SpecialdagsKalender");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.TimePeriod, "Tidsperiode");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.NoWorkPeriod, "UndtagelsesPeriode");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Location, "Lokalitet");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Restrictionperiod, "GyldighedsPeriode");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Right, "AdgangsRettighed");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.Department, "Afdeling");
            ObjectNames["da-DK"].Add((uint)UniLockOID.Type.DASGroup, "DAS gruppe");


            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Person, "personen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Group, "gruppen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Settings, "indstillingen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Operator, "operatøren");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.OperatorGroup, "operatørgruppen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.TimeTable, "tidstabellen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.KPoint, "k-punktet");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.TimeTableSafetyLevel, "Sikkerhedsniveau tidstabellen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.SpecialDayCalendar, "specialdagskalderen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.TimePeriod, "tidsperioden");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.NoWorkPeriod, "undtagelsesperioden");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Location, "lokaliteten");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Restrictionperiod, "gyldighedsperioden");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Right, "adgangsrettigheden");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.Department, "afdelingen");
            ObjectSpecficNames["da-DK"].Add((uint)UniLockOID.Type.DASGroup, "DAS gruppen");
        }

        /// <summary>
        /// Static lookup used by UpdateNames; returns null when the culture or type has no entry.
        /// </summary>
        internal static string GetObjectTypeNameDescription(long objectID, CultureInfo culture)
        {
            return GetStringFromCultureDictionary(objectID, ObjectNameDictionary.ObjectName, culture);
            }

        internal static string GetSpecificObjectNameTypeDescription(long objectID, CultureInfo culture)
        {
            return GetStringFromCultureDictionary(objectID, ObjectNameDictionary.ObjectNameSpecific, culture);
        }

        private static string GetStringFromCultureDictionary(long objectOid, ObjectNameDictionary dictionaryType, CultureInfo culture)
        {
            string returnString = null;

            Dictionary<string, Dictionary<uint, string>> dictionary = null;
            // Any other enum value leaves dictionary null, and the method then returns null.
            switch (dictionaryType)
            {
                case ObjectNameDictionary.ObjectName:
                    dictionary = ObjectNames;
                    break;
                case ObjectNameDictionary.ObjectNameSpecific:
                    dictionary = ObjectSpecficNames;
                    break;
            }
            // Matching uses the culture's exact Name: "da-DK" finds a table, while a neutral
            // culture or any other culture returns null. A null culture throws here.
            if (dictionary != null && dictionary.TryGetValue(culture.Name, out Dictionary<uint, string> localizedDictionary))
            {
                // The key is the result of UniLockOID.GetTypeFromOID cast to uint, matching the
                // uint keys stored from UniLockOID.Type values. Identifiers that map to the same
                // type therefore share labels.
                uint key = (uint)UniLockOID.GetTypeFromOID(objectOid);
                // TryGetValue leaves returnString null when the type has no entry.
                localizedDictionary.TryGetValue(key, out returnString);
            }

            return returnString;
            }

        public CultureInfo Culture
        {
            get { return m_CurrentCulture; }
            // Re-runs both lookups on every assignment, including when the same culture is
            // assigned again.
            set
            {
                m_CurrentCulture = value;
                UpdateNames();
            }
        }

        /// <summary>
        /// Stores the culture before UpdateNames so the lookup uses it.
        /// </summary>
        public OIDInfo(long objectOid, CultureInfo culture)
        {
            m_CurrentCulture = culture;
            m_ObjectOid = objectOid;
            UpdateNames();
        }

        public OIDInfo(long objectOid)
        {
            // Captures the calling thread's UI culture once; later changes to that thread's
            // culture are not picked up.
            m_CurrentCulture = CultureInfo.CurrentUICulture;
            m_ObjectOid = objectOid;
            UpdateNames();
        }

        private void UpdateNames()
        {
            // Reads the Culture property, which returns the same field the constructors set.
            Description = OIDInfo.GetObjectTypeNameDescription(m_ObjectOid, Culture);
            SpecificObjectDescription = OIDInfo.GetSpecificObjectNameTypeDescription(m_ObjectOid, Culture);
        }

        public string Description { get; private set; }

        public string SpecificObjectDescription
        {
            get;
            private set;
        }

        /// <summary>
        /// Each conversion builds a new instance with the current UI culture, so both lookups run
        /// again every time.
        /// </summary>
        public static implicit operator OIDInfo(long objectOid)
        {
            return new OIDInfo(objectOid);
        }

        /// <summary>
        /// A null instance throws NullReferenceException, because the field is read without a
        /// check.
        /// </summary>
        public static implicit operator long(OIDInfo objectInfo)
        {
            return objectInfo.m_ObjectOid;
        }
    }
}
