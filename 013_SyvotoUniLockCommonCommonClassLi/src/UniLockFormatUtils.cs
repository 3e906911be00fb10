/*
 * Turns application enum values into display texts, mostly by reading UnilockResources strings and
 * partly from fixed literals, and picks the text color for encryption and IP address states. It
 * also builds a person's picture path from master data fields, formats byte counts with B/kB/MB/GB
 * suffixes, and trims a single leading or trailing backslash from path strings. The class is
 * static and keeps no state beyond one constant. Its methods can be called in any order. The
 * private helpers at the end exist only to feed GetPicturePath, and the two locality helpers near
 * the top exist only to back the two GetLocationName overloads.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// Provides common ToString() text functions
    /// </summary>
    public static class UniLockFormatUtils
    {
        /// <summary>
        /// Maps the five listed LocalityConnectionType values to resource texts, and any other
        /// value to a fixed fallback message. The public GetLocationName(LocalityConnectionType)
        /// overload returns this result unchanged, so callers never get null or an empty string
        /// from it.
        /// </summary>
        private static string GetLocalityTypeString(LocalityConnectionType localitytype)
        {
            string result;
            switch (localitytype)
            {
                case LocalityConnectionType.LOCAL_IP:
                    result = UnilockResources.LocalityTypeIP;
                    break;
                case LocalityConnectionType.LOCAL:
                    result = UnilockResources.LocalityTypeLocal;
                    break;
                case LocalityConnectionType.LOCAL_MODEM:
                    result = UnilockResources.LocalityTypeModem;
                    break;
                case LocalityConnectionType.LOCAL_MODEM_IP:
                    result = UnilockResources.LocalityTypeModemIP;
                    break;
                case LocalityConnectionType.LOCAL_USB:
                    result = UnilockResources.LocalityTypeLocalUSB;
                    break;
                default:
                    // The fallback is a literal rather than a resource, so it reads the same under
                    // every UI culture.
                    result = "No Connection description found!!";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Used as the marker for "no address" in the IP address methods below; both Hostname and
        /// Address are compared against it by exact, ordinal string equality.
        /// </summary>
        private const string EMPTY_IP_ADDRESS = "0.0.0.0";

        /// <summary>
        /// Covers only three LocalityConnectionMethod values. Ethernet reuses the same
        /// LocalityTypeIP resource as LocalityConnectionType.LOCAL_IP, so both enums show identical
        /// text for a network connection.
        /// </summary>
        private static string GetLocalityMethodString(LocalityConnectionMethod localityMethod)
        {
            // The initial empty value is always overwritten, because the default branch assigns
            // the fallback text.
            var result = string.Empty;

            switch (localityMethod)
            {
                case LocalityConnectionMethod.Ethernet:
                    result = UnilockResources.LocalityTypeIP;
                    break;

                case LocalityConnectionMethod.Local:
                    result = UnilockResources.LocalityTypeLocal;
                    break;

                case LocalityConnectionMethod.LocalUSB:
                    result = UnilockResources.LocalityTypeLocalUSB;
                    break;

                default:
                    result = "No Connection description found!!";
                    break;
            }
            return result;
        }

        /// <summary>
        /// UniLock.Common.Types.UniLockSoftwareNumber.Editor..ToString()
        /// </summary>
        /// <example>UniLock Editor</example>
        public static string GetProgramName(SoftwareNumber software)
        {
            // There is no default branch, so any SoftwareNumber outside the six listed cases
            // returns this empty string instead of a fallback text.
            var result = string.Empty;

            switch (software)
            {
                case SoftwareNumber.Editor:
                    result = UnilockResources.SoftwareNameEditor;
                    break;

                case SoftwareNumber.UniLockAccessStatistic:
                    result = UnilockResources.SoftwareNameAccessStatistics;
                    break;

                case SoftwareNumber.UniLockAreaView:
                    result = UnilockResources.SoftwareNameAreaView;
                    break;

                case SoftwareNumber.UniLockCfgEdit:
                    result = UnilockResources.SoftwareNameCfgEdit;
                    break;

                case SoftwareNumber.UniLockPoller:
                    result = UnilockResources.SoftwareNamePoller;
                    break;

                case SoftwareNumber.UniLockULIMPORT:
                    result = UnilockResources.SoftwareNameULImport;
                    break;
            }

            return result;
        }

        /// <summary>
        /// provide culture specific description of page rights in UI (e.g. after failed access attempt)
        /// </summary>
        /// <param name="operatorRight"></param>
        /// <returns></returns>
        public static string GetPageRightDescription(PageRight operatorRight)
        {
            // PageRight.ALL returns an empty string explicitly, and any value not listed does too.
            // A caller can therefore treat an empty result as "nothing to tell the operator".
            var result = string.Empty;

            switch (operatorRight)
            {
                case PageRight.ALL:
                    result = string.Empty;
                    break;

                case PageRight.ChangesNotAllowed:
                    result = UnilockResources.OperatorPageRightChangesNotAllowed;
                    break;

                case PageRight.NoView:
                    result = UnilockResources.OperatorPageRightNoView;
                    break;

                case PageRight.InstallPCOnly:
                    result = UnilockResources.OperatorPageRightInstallPcOnly;
                    break;

                case PageRight.MissingLicense:
                    result = UnilockResources.OperatorPageRightMissingLicense;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds the path from a setup list read at fixed positions. Entries 3 and 4 each supply a
        /// folder name followed by a backslash. Entries 0, 1 and 2 supply the name parts, and the
        /// LeadingSeparator of entries 1 and 2 goes before parts two and three. With folders "A"
        /// and "B", fields "x", "y" and "z", and separators "_" and "-", the result is A\B\x_y-z.
        /// The list must hold at least five entries. A shorter list or a null entry throws inside
        /// the try block, and the method then returns an empty string.
        /// </summary>
        public static string GetPicturePath(LDPersonMasterData personStamdata, System.Collections.Generic.List<DomPersonMasterFieldSetup> picturePathSetups)
        {
            string picturePath = string.Empty;
            try
            {
                // The folder segments are read first only because they form the prefix. An empty
                // folder field adds nothing, so with entry 3 empty and entry 4 "B" the path starts
                // with B\.
                var folderOne = ExtractSubFolder(personStamdata, picturePathSetups, 3);
                var folderTwo = ExtractSubFolder(personStamdata, picturePathSetups, 4);

                // If personStamdata is null but the list is not, every field comes back empty
                // while the separators are still read. The result then consists of the two
                // separators only.
                var stamData = ExtractStamdata(personStamdata, picturePathSetups, 0);

                var separatorString = ExtractSeparator(picturePathSetups, 1);
                var stampDataTwo = ExtractStamdata(personStamdata, picturePathSetups, 1);

                var separatorString2 = ExtractSeparator(picturePathSetups, 2);
                var stamData3 = ExtractStamdata(personStamdata, picturePathSetups, 2);

                // The fixed order is folder one, folder two, first field, separator of entry 1,
                // second field, separator of entry 2, third field. There is no separator before
                // the first field, and ExtractSubFolder already supplies the backslash between the
                // folders and the name.
                picturePath = $"{folderOne}{folderTwo}{stamData}{separatorString}{stampDataTwo}{separatorString2}{stamData3}";
            }
            catch
            {
                //ignore 
            }

            // picturePath is assigned only as the last step of the try block, so any exception
            // during extraction leaves the empty string that is returned here.
            return picturePath;
        }

        /// <summary>
        /// Converts LocalityConnectionType enum to a text. String is available in common resources .resx files
        /// </summary>
        /// <param name="connectionType"></param>
        /// <param name="currentUiCulture"></param>
        /// <returns>String, a "no description" text if Enum value not found</returns>
        public static string GetLocationName(LocalityConnectionType connectionType, CultureInfo currentUiCulture = null)
        {
            // Delegates to GetLocalityTypeString, so the text comes from UnilockResources, and an
            // unknown enum value yields the fixed "no description" literal.
            return GetLocalityTypeString(connectionType);
        }

        /// <summary>
        /// Converts LocalityConnectionMethod enum to a text.
        /// </summary>
        /// <param name="connectionMethod"></param>
        /// <param name="currentUICulture"></param>
        /// <returns></returns>
        public static string GetLocationName(LocalityConnectionMethod connectionMethod, CultureInfo currentUICulture = null)
        {
            // Delegates to GetLocalityMethodString. Only Ethernet, Local and LocalUSB have texts,
            // and any other method gets the fixed fallback literal.
            return GetLocalityMethodString(connectionMethod);
        }

        /// <summary>
        /// Converts enum type to typical user-friendly test for the enum value
        /// </summary>
        /// <param name="type"></param>
        /// <returns>String, the unknown text if Enum value not found</returns>    
        public static string GetModemTypeText(ModemType type)
        {
            // ModemType.Unknown is stacked on the default label, so it and any unlisted value both
            // return the UNKNOWN resource text.
            switch (type)
            {
                case ModemType.CV61GSM_V2:
                    return UnilockResources.MODEM_TYPE_CV61_GSM_V2;
                case ModemType.Hayes:
                    return UnilockResources.MODEM_TYPE_STANDARD_HAYES;
                case ModemType.Unknown:
                default:
                    return UnilockResources.UNKNOWN;
            }
        }

        /// <summary>
        /// Remove leading character, if it is a '\'.
        /// </summary>
        /// <param name="pathName"></param>
        public static void RemoveLeadingBackslash(ref string pathName)
        {
            // Removes at most one character. A path that starts with two backslashes keeps one of
            // them. Null or empty input is left as it is, and because the parameter is ref, the
            // caller's variable receives the shortened string.
            if (!string.IsNullOrEmpty(pathName) && pathName.StartsWith(@"\"))
            {
                pathName = pathName.Remove(0, 1);
            }
        }

        /// <summary>
        /// Remove trailing character, if it is a '\'.
        /// </summary>
        /// <param name="pathName"></param>
        public static void RemoveTrailingBackslash(ref string pathName)
        {
            // Like the leading variant, this removes only a single trailing backslash. A path
            // ending in two backslashes keeps one, and null or empty input is left unchanged.
            if (!string.IsNullOrEmpty(pathName) && pathName.EndsWith(@"\"))
            {
                pathName = pathName.Remove(pathName.Length - 1);
            }
        }

        /// <summary>
        /// Presenting the size of a File
        /// </summary>
        /// <param name="sizeInBytes"></param>
        /// <param name="numberOfDecimals"></param>
        /// <returns></returns>
        public static string FileSize(long sizeInBytes, byte numberOfDecimals)
        {
            // Each step divides by 1024 only when the value is strictly greater than 1024, so
            // exactly 1024 bytes stays "1024.00 B". For example, 1536000 bytes becomes 1500 kB and
            // then 1.4648 MB, giving "1.46 MB" with two decimals. The scale stops at GB, so larger
            // values stay in GB with a bigger number. The arithmetic runs in float, so very large
            // counts lose precision in their low digits.
            var suffix = "B";
            float size = sizeInBytes;
            if (size > 1024)
            {
                size /= 1024;
                suffix = "kB";
            }
            if (size > 1024)
            {
                size /= 1024;
                suffix = "MB";
            }
            if (size > 1024)
            {
                size /= 1024;
                suffix = "GB";
            }
            // "f" plus the byte value builds a fixed-point format such as "f2". ToString(string)
            // uses the current culture, so the decimal separator follows it.
            return $"{size.ToString("f" + numberOfDecimals)} {suffix}";
        }

        /// <summary>
        /// Presenting the size of a File
        /// </summary>
        /// <param name="sizeInBytes"></param>
        /// <returns></returns>
        public static string FileSize(this long sizeInBytes)
        {
            // This extension overload on long fixes two decimals. For example, 2048L.FileSize()
            // goes through the first division once and returns "2.00 kB" (with the current
            // culture's decimal separator).
            return FileSize(sizeInBytes, 2);
        }

        /// <summary>
        /// ObjectNameFromType translation from enum to common object name
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="nouns"></param>
        /// <param name="article"></param>
        /// <returns></returns>
        public static string ObjectNameFromType(UniLockObjectType objectType, GrammarNouns nouns = GrammarNouns.Singular, GrammarArticle article = GrammarArticle.Indefinite)
        {
            // Most object types map to a fixed literal no matter what nouns and article are. Only
            // AccessTimePeriod, SecurityLevelChanged, SecurityLevelTimeTable, TimePeriod,
            // TimeTable, TimeTableException, SecurityLevelExceptions and
            // OutputSetupTimeTablePeriod pick one of four forms from the noun number and the
            // article. Any type not listed falls to the "Objekt" text.
            string returnString = string.Empty;

            switch (objectType)
            {
                case UniLockObjectType.AccessEditor:
                    returnString = "Adgangseditor";
                    break;
                case UniLockObjectType.AccessRight:
                    returnString = "Adgangsrettighed";
                    break;
                case UniLockObjectType.Area:
                    returnString = "Afdeling";
                    break;
                case UniLockObjectType.AreaList:
                    returnString = "Afdelingsliste";
                    break;
                case UniLockObjectType.PollerDisplayalarmset:
                    returnString = "Afstilling skærmalarmer";
                    break;
                case UniLockObjectType.AlarmSetup:
                    returnString = "Alarm opsætning";
                    break;
                case UniLockObjectType.AlarmView:
                    returnString = "Alarmvisning";
                    break;
                case UniLockObjectType.Picture:
                    returnString = "Billede";
                    break;
                case UniLockObjectType.UsedBy:
                    returnString = "Bruges af";
                    break;
                case UniLockObjectType.CfgInfo:
                    returnString = "Cfg info";
                    break;
                case UniLockObjectType.DasGroup:
                    returnString = "DAS-gruppe";
                    break;
                case UniLockObjectType.DataImport:
                    returnString = "Indstillinger, data import/eksport";
                    break;
                case UniLockObjectType.EffectiveAccessRight:
                    returnString = "Effektiv adgangsrettighed";
                    break;
                case UniLockObjectType.FieldName:
                    returnString = "Feltvisningsnavn";
                    break;
                case UniLockObjectType.GateRelationship:
                    returnString = "Forholdsordre";
                    break;
                case UniLockObjectType.AccessTimePeriod:
                    // The outer switch picks singular or plural, and the inner switch picks the
                    // definite or indefinite form. If nouns or article holds a value other than
                    // the two listed, neither inner case matches and returnString stays empty.
                    switch (nouns)
                    {
                        case GrammarNouns.Singular:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Gyldighedsperioden";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Gyldighedsperiode";
                                    break;
                            }
                            break;

                        case GrammarNouns.Plural:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Gyldighedsperioderne";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Gyldighedsperioder";
                                    break;
                            }
                            break;
                    }
                    break;
                case UniLockObjectType.Id:
                    returnString = "ID nummer";
                    break;
                case UniLockObjectType.OutputSetup:
                    returnString = "Indstilling";
                    break;
                case UniLockObjectType.Site:
                    returnString = "Omgivelse";
                    break;
                case UniLockObjectType.InputFunction:
                    returnString = "Input-opsætning";
                    break;
                case UniLockObjectType.Lredger:
                    returnString = "K-punkt";
                    break;
                case UniLockObjectType.LocalityDisplayRuleSetup:
                    returnString = "K-punkt alarmsetup";
                    break;
                case UniLockObjectType.LocalityStatusReader:
                    returnString = "K-punkt oversigt";
                    break;
                case UniLockObjectType.CalendarPeriod:
                    returnString = "Kalenderperiode";
                    break;
                case UniLockObjectType.License:
                    returnString = "Licens";
                    break;
                // List and SystemList share one case label, so both show the same text.
                case UniLockObjectType.List:
                case UniLockObjectType.SystemList:
                    returnString = "Liste";
                    break;
                case UniLockObjectType.Logging:
                    returnString = "Logning";
                    break;
                case UniLockObjectType.LogSetup:
                    returnString = "Logopsætning";
                    break;
                case UniLockObjectType.QueryEventLogger:
                    returnString = "Logsøgning";
                    break;
                case UniLockObjectType.QueryEventLoggerParameter:
                    returnString = "Logsøgningsparameter";
                    break;
                case UniLockObjectType.LogView:
                    returnString = "Log-vindue";
                    break;
                case UniLockObjectType.LogInCloseButton:
                    returnString = "Log in";
                    break;
                case UniLockObjectType.Lredgerinformation:
                    returnString = "Lokalitet";
                    break;
                case UniLockObjectType.ConnectLocality:
                    returnString = "Lokalitetsforbindelse";
                    break;
                case UniLockObjectType.Lredgerid:
                    returnString = "lokalitetsnummer";
                    break;
                case UniLockObjectType.LocalityType:
                    returnString = "Lokalitetstype";
                    break;
                case UniLockObjectType.PcInfo:
                    returnString = "PC info";
                    break;
                case UniLockObjectType.ConnectionSetup:
                    returnString = "Modemopsætning";
                    break;
                case UniLockObjectType.NameFieldFill:
                    returnString = "Navnefelt-udfyldning";
                    break;
                case UniLockObjectType.SecurityLevelChange:
                    returnString = "Niveauskift";
                    break;
                case UniLockObjectType.Key:
                    returnString = "Nøgle";
                    break;
                case UniLockObjectType.None:
                    // None and EditPersongroup are the only cases in this switch that read from
                    // UnilockResources and so follow the UI culture. Every other case returns a
                    // literal that stays the same in all cultures.
                    returnString = UnilockResources.DEFAULT_TEXT_NONE;
                    break;
                case UniLockObjectType.Note:
                    returnString = "Notat";
                    break;
                case UniLockObjectType.Operator:
                    returnString = "Operatør";
                    break;
                case UniLockObjectType.CreateentryPassword:
                    returnString = "Adgangskode oprettet";
                    break;
                case UniLockObjectType.OperatorUnitRight:
                    returnString = "Operatør modulrettighed";
                    break;
                case UniLockObjectType.OperatorGroupRight:
                    returnString = "Operatørgruppe rettighed";
                    break;
                case UniLockObjectType.OperatorLogging:
                    returnString = "Operatør logning";
                    break;
                case UniLockObjectType.CreateAndDelete:
                    returnString = "Opret/slet";
                    break;
                case UniLockObjectType.Output:
                    returnString = "Udgangs-opsætning";
                    break;
                case UniLockObjectType.Overvagning:
                    returnString = "Overvågning";
                    break;
                case UniLockObjectType.PeriodType:
                    returnString = "Periodetype";
                    break;
                case UniLockObjectType.Person:
                    returnString = "Person";
                    break;
                case UniLockObjectType.EditPersongroup:
                    returnString = UnilockResources.ObjectTypePersonGroup;
                    break;
                case UniLockObjectType.Poller:
                    returnString = "Poller-vindue";
                    break;
                case UniLockObjectType.PersonGroup:
                    returnString = "Persongruppe";
                    break;
                case UniLockObjectType.ProgramModule:
                    returnString = "Program modul";
                    break;
                case UniLockObjectType.ProgramSetup:
                    returnString = "Programopsætning";
                    break;
                case UniLockObjectType.SecurityLevelChanged:
                    // Same four-way choice as for AccessTimePeriod. The default arguments
                    // (Singular, Indefinite) select the indefinite singular form.
                    switch (nouns)
                    {
                        case GrammarNouns.Singular:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Sikkerheds-niveau skiftet";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Sikkerheds-niveau skift";
                                    break;
                            }
                            break;

                        case GrammarNouns.Plural:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Sikkerheds-niveau skiftene";
                                    break;
                                case GrammarArticle.Indefinite:
                                    // For SecurityLevelChanged, the plural indefinite form is the
                                    // same string as the singular indefinite form at the top of
                                    // this block.
                                    returnString = "Sikkerheds-niveau skift";
                                    break;
                            }
                            break;
                    }
                    break;
                case UniLockObjectType.SecurityLevelTimeTable:
                    switch (nouns)
                    {
                        case GrammarNouns.Singular:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Sikkerhedsniveautidstabelen";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Sikkerhedsniveautidstabel";
                                    break;
                            }
                            break;

                        case GrammarNouns.Plural:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Sikkerhedsniveautidstabelerne";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Sikkerhedsniveautidstabeler";
                                    break;
                            }
                            break;
                    }
                    break;
                case UniLockObjectType.SpecialDayName:
                    returnString = "Specialdagsnavne";
                    break;
                case UniLockObjectType.SpecialDay:
                    returnString = "Specialdagskalender";
                    break;
                case UniLockObjectType.Stamdata:
                    returnString = "Stamdata";
                    break;
                case UniLockObjectType.TimePeriod:
                    // TimePeriod and TimeTable follow the same pattern. A call like
                    // ObjectNameFromType(TimeTable, Plural, Definite) reaches the inner Definite
                    // branch of the Plural case.
                    switch (nouns)
                    {
                        case GrammarNouns.Singular:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Tidsperioden";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Tidsperiode";
                                    break;
                            }
                            break;

                        case GrammarNouns.Plural:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Tidsperioderne";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Tidsperioder";
                                    break;
                            }
                            break;
                    }
                    break;
                case UniLockObjectType.TimeTable:
                    switch (nouns)
                    {
                        case GrammarNouns.Singular:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Tidstabelen";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Tidstabel";
                                    break;
                            }
                            break;

                        case GrammarNouns.Plural:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Tidstabelerne";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Tidstabeler";
                                    break;
                            }
                            break;
                    }
                    break;
                case UniLockObjectType.TimeTableException:
                    switch (nouns)
                    {
                        case GrammarNouns.Singular:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Tidstabel undtagelsen";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Tidstabel undtagelse";
                                    break;
                            }
                            break;

                        case GrammarNouns.Plural:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Tidstabel undtagelserne";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Tidstabel undtagelser";
                                    break;
                            }
                            break;
                    }
                    break;
                case UniLockObjectType.SecurityLevelExceptions:
                    switch (nouns)
                    {
                        case GrammarNouns.Singular:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Sikkerhedsniveautidstabel undtagelsen";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Sikkerhedsniveautidstabel undtagelse";
                                    break;
                            }
                            break;

                        case GrammarNouns.Plural:
                            switch (article)
                            {
                                case GrammarArticle.Definite:
                                    returnString = "Sikkerhedsniveautidstabel undtagelserne";
                                    break;
                                case GrammarArticle.Indefinite:
                                    returnString = "Sikkerhedsniveautidstabel undtagelser";
                                    break;
                            }
                            break;
                    }
                    break;
                case UniLockObjectType.SharedTimeExceptionPeriod:
                    returnString = "Delt undtagelsesperiode";
                    break;
                case UniLockObjectType.Windows:
                    returnString = "Vinduesliste";
                    break;
                case UniLockObjectType.BackupDatabase:
                    returnString = "Database backup";
                    break;
                case UniLockObjectType.SystemData:
                    returnString = "Systemdata";
                    break;
                case UniLockObjectType.VideoServer:
                    returnString = "Video server";
                    break;
                case UniLockObjectType.VideoCamera:
                    returnString = "Videokamera";
                    break;
                case UniLockObjectType.IDCard:
                    returnString = "ID kort";
                    break;
                case UniLockObjectType.Resource:
                    returnString = "Ressource";
                    break;
                case UniLockObjectType.IpPollerUserName:
                    returnString = "PollerService brugerkonto";
                    break;
                case UniLockObjectType.PollerDisplayalarm:
                    returnString = "Skærmalarm-vindue";
                    break;
                case UniLockObjectType.Site_P:
                    returnString = "Område";
                    break;
                case UniLockObjectType.MenuYellowImport:
                    returnString = "Import af data";
                    break;
                case UniLockObjectType.MenuYellowExport:
                    returnString = "Eksport af data";
                    break;
                case UniLockObjectType.OperatorGroup:
                    returnString = "Operatørgruppe";
                    break;
                case UniLockObjectType.Task:
                    returnString = "Opgave";
                    break;
                // Uses the same noun and article selection for output setup time table periods.
                // The outer break that follows ends the case for every combination.
                case UniLockObjectType.OutputSetupTimeTablePeriod:
                       switch (nouns)
                       {
                           case GrammarNouns.Singular:
                               switch (article)
                               {
                                   case GrammarArticle.Definite:
                                       returnString = "Perioden";
                                       break;
                                   case GrammarArticle.Indefinite:
                                       returnString = "Periode";
                                       break;
                               }
                               break;

                           case GrammarNouns.Plural:
                               switch (article)
                               {
                                   case GrammarArticle.Definite:
                                       returnString = "Perioderne";
                                       break;
                                   case GrammarArticle.Indefinite:
                                       returnString = "Perioder";
                                       break;
                               }
                               break;
                       }
                break; 
                // This type leaves the switch with returnString still empty, unlike unlisted
                // types, which get the default text below.
                case UniLockObjectType.MenuBlueAyBySelectionKpointOverview:
                    break;
                // Every type without its own case ends here, so the method returns a non-empty
                // text for them.
                default:
                    returnString = "Objekt";
                    break;
            }

            // The result can still be empty for MenuBlueAyBySelectionKpointOverview, or for a
            // grammar-dependent type called with an unrecognized noun or article value.
            return returnString;
        }

        #region Text Encryption Status

        /// <summary>
        /// Only the EncryptionErrors status looks at encryptionType. An access code scheme then
        /// reports a wrong access code, and any other type reports a wrong encryption key. Unknown
        /// and any unlisted status show "-", and NotApplicable shows "N/A". These are literals, not
        /// resources.
        /// </summary>
        public static string GetEncryptionStatusText(EncryptionStatusValue encryptionStatus, EncryptionTypeValue encryptionType)
        {
            switch (encryptionStatus)
            {
                case EncryptionStatusValue.NoEncryptionOnLocality:
                    return UnilockResources.NO;
                case EncryptionStatusValue.EncryptionOnLocality:
                    return UnilockResources.YES;
                case EncryptionStatusValue.EncryptionErrors:
                    if (encryptionType == EncryptionTypeValue.EncryptionByAccessCode)
                    {
                        return UnilockResources.ConnectionWrongAccessCode;
                    }
                    else
                    {
                        return UnilockResources.ConnectionWrongEncryptionKey;
                    }

                case EncryptionStatusValue.Unknown:
                    return "-";
                case EncryptionStatusValue.NotApplicable:
                    return "N/A";
                default:
                    return "-";
            }

        }

        /// <summary>
        /// Red marks exactly the EncryptionErrors status, the same status for which
        /// GetEncryptionStatusText returns an error message. Every other status, including Unknown,
        /// is drawn in black.
        /// </summary>
        public static Color GetEncryptionStatusColor(EncryptionStatusValue encryptionStatus)
        {
            if (encryptionStatus == EncryptionStatusValue.EncryptionErrors)
            {
                return Color.Red;
            }
            else
            {
                return Color.Black;
            }
        }

        #endregion


        #region Text - IPAddress status

        public static string GetIPAddressText(IPAddressInfo ipAddress)
        {
            if (!string.Equals(EMPTY_IP_ADDRESS, ipAddress.Hostname) && string.Equals(EMPTY_IP_ADDRESS, ipAddress.Address))
            {
                return UnilockResources.DNS_NAME_NOT_FOUND;
            }
            else
            {
                return ipAddress.AddressView;
            }
        }

        public static Color GetIPAddressColor(IPAddressInfo ipAddress)
        {
            if (!string.Equals(EMPTY_IP_ADDRESS, ipAddress.Address))
            {
                return Color.Black;
            }
            else
            {
                return Color.Red;
            }
        }

        #endregion

        /// <summary>
        /// Reads the setup entry at index, takes its MasterDataFieldNumber, and asks the person's
        /// master data for that field's text. Only the two references are checked for null. An
        /// index past the end of the list throws ArgumentOutOfRangeException, which the try block
        /// in GetPicturePath absorbs.
        /// </summary>
        private static string ExtractStamdata(LDPersonMasterData personStamdata, System.Collections.Generic.List<DomPersonMasterFieldSetup> pictureFolderName, int index)
        {
            if (personStamdata != null && pictureFolderName != null)
            {
                return personStamdata.TryGetText(pictureFolderName[index].MasterDataFieldNumber);
            }
            return string.Empty;
        }

        /// <summary>
        /// The separator comes from the setup entry alone and does not depend on the person. A null
        /// LeadingSeparator becomes empty text when GetPicturePath interpolates it.
        /// </summary>
        private static string ExtractSeparator(System.Collections.Generic.List<DomPersonMasterFieldSetup> pictureFolderName, int index)
        {
            if (pictureFolderName == null)
            {
                return string.Empty;
            }
            return pictureFolderName[index].LeadingSeparator;
        }

        /// <summary>
        /// Adds a backslash only after a non-empty field value, so an empty folder field
        /// contributes nothing rather than a stray separator. For example, a field value "Staff"
        /// becomes "Staff\", while "" stays "".
        /// </summary>
        private static string ExtractSubFolder(LDPersonMasterData personStamdata, System.Collections.Generic.List<DomPersonMasterFieldSetup> pictureFolderName, int index)
        {
            var extractStamdata = ExtractStamdata(personStamdata, pictureFolderName, index);
            if (!string.IsNullOrEmpty(extractStamdata))
            {
                return extractStamdata + @"\";
            }
            return string.Empty;

        }
    }
}
