/*
 * Checks whether the installed XML library meets a required version. It reads the value names
 * under a class registration's VersionList key, turns each name into a whole number and compares
 * the largest with the requirement. Versions are held as integers such as 25, 30 and 60, which the
 * converter produces from names like "2.5" or "6.0". Any failure while reading or comparing yields
 * false instead of an exception.
 */
using System;
using System.Linq;
using Microsoft.Win32;

namespace UniLock.Deps.Dependency
{
    /// <summary>
    /// Represents a Dependency Checker for the Microsoft.XML library
    /// </summary>
    public class XmlDependency : IDependencyCheck
    {
        internal const UInt16 XML_25 = 25;
        internal const UInt16 XML_30 = 30;
        internal const UInt16 XML_60 = 60;

        private const String XML_VERSION_LIST = @"CLSID\{2933BF90-7B36-11D2-B20E-00C04F983E60}\VersionList";
        private UInt16 m_requiredVersion;
        private UInt16 m_versPower;

        internal XmlDependency(UInt16 RequiredVersion)
        {
            m_requiredVersion = RequiredVersion;
            m_versPower = 1;
        }

        public bool HasDependency
        {
            get { return IsXmlInstalled(); }
        }

        private Boolean IsXmlInstalled()
        {
            Boolean hasDependency = false;
            RegistryKey classRootKey = null;

            try
            {
                classRootKey = Registry.ClassesRoot.OpenSubKey(XML_VERSION_LIST, false);

                if (null != classRootKey)
                {
                    String[] subKeys = classRootKey.GetValueNames();
                    UInt16[] depVersions = Array.ConvertAll<String, UInt16>(subKeys, ConvertVersionNumber);

                    // Max throws on an empty list, and the catch below turns that into false.
                    // Because m_versPower is 1, the division changes nothing. For example, names
                    // "3.0" and "6.0" give 30 and 60, so a requirement of 60 is met.
                    hasDependency = (depVersions.Max() >= (m_requiredVersion / m_versPower));
                }
            }
            catch 
            {
                // Explicitly ignore exceptions - it means we don't have the registry
                // key, and there is no XML Version that can be extracted from the
                // system
            }

            return hasDependency;
        }

        /// <summary>
        /// Parses with the invariant culture so that "6.0" reads the same on any locale.
        /// Three-character names are scaled by ten ("6.0" becomes 60) and other names by one ("25"
        /// stays 25). Unparseable or negative names give 0.
        /// </summary>
        private UInt16 ConvertVersionNumber(String VersionString)
        {           
            UInt16 number = 0;
            Double value = 0;
            UInt16 versScale = 1;
            Boolean conversionSuccess = true;

            try
            {
                value = Convert.ToDouble(VersionString, System.Globalization.CultureInfo.InvariantCulture);
                number = Convert.ToUInt16(value);
            }
            catch
            {
                conversionSuccess = false;
            }

            switch (VersionString.Length)
            {
                case 2:
                    {
                        versScale = 1;
                        break;
                    }
                case 3:
                    {
                        versScale = 10;
                        break;
                    }
            }

            if (conversionSuccess)
                number = Convert.ToUInt16(value * versScale);

            return number;
        }
    }
}
