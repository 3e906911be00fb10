/*
 * Writes the import's settings, the poller-change time, operators, the admin access-code
 * timestamp, special-day calendars, timetables and security-level timetables as XML through the
 * shared m_TextWriter, one object per call. Each method first advances m_IdCounterXml. All of them
 * except the admin timestamp writer then check Running: when it is false they increment m_Fejl,
 * write nothing and return an error log item. Elements are opened either by WriteStartElement or
 * by an InsertAttribute or InsertAttributesAndValues call whose first argument is non-empty, and
 * the WriteEndElement calls in each method close exactly those, so the writer's nesting is back
 * where it was on entry. A successful call returns a log item that carries the same counter value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Properties;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Skærmbilledeklasse til databaseimport
    /// </summary>
    public partial class DatabaseImport : _UIBaseWithMinimumSize, IULForm, IPositionedForm
    { 
        #region StoreData objects

        /// <summary>
        /// Indstillinger gemmes i XML
        /// </summary>
        private LogFileItemData StoreIndstillingerInXml(List<DomPersonMasterFieldNaming> feltVisningsNavne, dbIndstillingsOmgivelse indstillingsOmgivelser, List<DomPersonMasterFieldSetup> navnefeltUdfyldninger)
        {
            // The counter is advanced before the cancellation check, so a cancelled object still
            // uses up an ID and log IDs stay consecutive across successes and errors.
            m_IdCounterXml++;
            // On cancellation nothing reaches the XML, so the output holds only objects finished
            // before the stop, and m_Fejl is incremented once for this object.
            if (!Running)
            { // operatør afbrød importen
                m_Fejl++;
                return LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now, UniLockObjectType.Settings, UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Settings), m_ImportTargetDescription, UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            // Settings stays open until the last WriteEndElement of the method, so
            // UserDataDecriptions, EnvironmentSetup and SearchNames all become its children.
            m_TextWriter.WriteStartElement("Settings"); // Indstillinger
            // The wrapper is written only when at least one field name exists, so an empty list
            // leaves no empty element.
            if (feltVisningsNavne.Any())
            {
                m_TextWriter.WriteStartElement("UserDataDecriptions");
                foreach (DomPersonMasterFieldNaming feltNavn in feltVisningsNavne)
                {
                    // Each name becomes one self-contained element. The field number enum is cast
                    // to int and concatenated with an empty string, so an enum whose value is 3 is
                    // written as ID="3" rather than as its member name.
                    InsertAttributesAndValues(string.Empty, "UserDataDecription", new[] { 
                                "ID", "" + (int)feltNavn.FieldNumber, 
                                "Description", feltNavn.FieldName
                            });
                }
                m_TextWriter.WriteEndElement();
            }

            // The non-empty first argument opens EnvironmentSetup and gives it a Name child; the
            // calls below with an empty first argument add children inside it. Boolean settings go
            // through bool.ToString and are written as "True" or "False".
            InsertAttribute("EnvironmentSetup", "Name", "Value", indstillingsOmgivelser.ObjectName);
            InsertAttribute(string.Empty, "UniquePINCode", "Enabled", indstillingsOmgivelser.UniquePinCodes.ToString());
            InsertAttribute(string.Empty, "HidePINCode", "Enabled", indstillingsOmgivelser.HidePinCodeFromOperator.ToString());
            InsertAttribute(string.Empty, "IndividualPINLevel0And1", "Enabled", indstillingsOmgivelser.IndividualPinOnLevel0And1.ToString());
            InsertAttribute(string.Empty, "PINCodeLength", "Value", indstillingsOmgivelser.NumberOfPinCodeDigits.ToString());
            InsertAttribute(string.Empty, "Use37NumbersForCalculationOfKeyCode", "Enabled", indstillingsOmgivelser.BrugAlleCifreTilBeregningAfNoeglekode.ToString());
            InsertAttribute(string.Empty, "GetKeyFromDoorID", "Value", GetKpunktNameFromOid(indstillingsOmgivelser.GetKeyCodeFromControlPointOid));
            InsertAttribute(string.Empty, "KeyCodeShowConvertMethod", "Value", indstillingsOmgivelser.NoeglekodeVisKonverteringsMetode.ToString());
            InsertAttribute(string.Empty, "AutoGeneratePersonName", "Value", GetPersonnameFillNumber(indstillingsOmgivelser.AutoUdfyldPersonnavn).ToString());
            // This closes EnvironmentSetup, not Settings, so SearchNames below becomes its sibling
            // under Settings.
            m_TextWriter.WriteEndElement();

            // As with the field names, the SearchNames wrapper is written only when there are
            // name-field setups.
            if (navnefeltUdfyldninger.Any())
            {
                m_TextWriter.WriteStartElement("SearchNames");
                foreach (DomPersonMasterFieldSetup setupfelt in navnefeltUdfyldninger)
                {
                    // DescriptionID uses the int value of MasterDataFieldNumber, the same form as
                    // the ID of UserDataDecription, so a reader can match a search name to its
                    // field description.
                    InsertAttributesAndValues(string.Empty, "SearchName", new[] { 
                                "FieldNumber", setupfelt.FieldNumber.ToString(), 
                                "LeadingSeparator", setupfelt.LeadingSeparator, 
                                "DescriptionID", ((int)setupfelt.MasterDataFieldNumber).ToString()
                            });
                }
                m_TextWriter.WriteEndElement();
            }

            m_TextWriter.WriteEndElement(); // Indstillinger
            var objektTypeNavn = UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.Settings);
            // The success item reuses the counter value taken at the start of the call.
            return LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now, UniLockObjectType.Settings, objektTypeNavn, m_ImportTargetDescription);
        }


        /// <summary>
        /// Poller data changed gemmes i XML
        /// </summary>
        private LogFileItemData StorePollerDataChangedInXml(DateTime lastDatabaseChange)
        {
            // This follows the same cancellation pattern as the settings writer: the ID is used
            // even when nothing is written.
            m_IdCounterXml++;
            if (!Running)
            { // operatør afbrød importen
                m_Fejl++;
                return LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now, UniLockObjectType.PollerDataChanged, UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.PollerDataChanged), m_ImportTargetDescription, UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            m_TextWriter.WriteStartElement("PollerDataChanged"); // Poller data changed
            // Opens LastDatabaseChange with a Time child that holds the timestamp in the format
            // produced by FormatUtils.FormatTime_XSD.
            InsertAttribute("LastDatabaseChange", "Time", "Value", FormatUtils.FormatTime_XSD(lastDatabaseChange));
            // The first end closes LastDatabaseChange and the next one closes PollerDataChanged,
            // which restores the nesting the writer had on entry.
            m_TextWriter.WriteEndElement();
            m_TextWriter.WriteEndElement(); // Poller data changed
            var objektTypeNavn = UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.PollerDataChanged);
            return LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now, UniLockObjectType.PollerDataChanged, objektTypeNavn, m_ImportTargetDescription);
        }


        /// <summary>
        /// Operatører gemmes XML  
        /// </summary>
        private LogFileItemData StoreOperatorsInXml(DomOperator operatoer, List<DomOperatorRight> rights)
        {
            // The counter advances even when the operator is skipped because of cancellation.
            m_IdCounterXml++;
            if (!Running)
            { // operatør afbrød importen
                m_Fejl++;
                return LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now, UniLockObjectType.Operator, operatoer.ObjectName, m_ImportTargetDescription, UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            // Holds the right type whose ObjectRight element is currently open; None means no
            // ObjectRight has been opened yet.
            UniLockObjectType prevUniLockObjectType = UniLockObjectType.None;
            // Opens the Operator element; everything down to the final WriteEndElement is nested
            // in it.
            InsertAttribute("Operator", "Name", "Value", operatoer.ObjectName);
            // Every operator written by the import gets Mode "Create".
            InsertAttribute(string.Empty, "Mode", "Value", "Create");
            InsertAttribute(string.Empty, "Note", "Value", operatoer.Note);
            InsertAttribute(string.Empty, "AccessCode", "Value", operatoer.Password);
            // One Login element carries the login name, the auto-logout flag as "True" or "False"
            // and the delay through its ToString.
            InsertAttributesAndValues(string.Empty, "Login", new[] { 
                        "LogInName", operatoer.LoginName, 
                        "AutoLogOutTimeEnabled",  operatoer.AutoLogoutEnabled.ToString(),
                        "AutoLogOutTime", operatoer.AutoLogoutDelay.ToString()
                });
            // With no rights the whole AccessRights block is skipped, and only the Operator
            // element needs closing.
            if (rights.Any())
            {
                m_TextWriter.WriteStartElement("AccessRights");
                // ProgramRight is opened and left open as the container of all ObjectRight groups;
                // its Access attribute is written empty.
                InsertAttributesAndValues("ProgramRight", string.Empty, new[] { 
                            "Name", Enum.GetName(typeof(UniLockObjectType), UniLockObjectType.Program), 
                            "Access", string.Empty
                        });
                // Sorting by RightObjectType makes all rights of one type contiguous, and the loop
                // depends on that to open each ObjectRight only once. The sort reorders the
                // caller's list in place, and List.Sort is not stable, so rights of the same type
                // may change their relative order.
                rights.Sort(RightCompare);
                foreach (DomOperatorRight r in rights)
                {
                    // The first right opens its group without closing anything, because no
                    // ObjectRight is open yet.
                    if (prevUniLockObjectType == UniLockObjectType.None)
                    {
                        prevUniLockObjectType = r.RightObjectType;
                        // Objektrettigheder
                        InsertAttributesAndValues("ObjectRight", string.Empty, new[] { 
                                    "Name", Enum.GetName(typeof(UniLockObjectType), r.RightObjectType), 
                                    "Access", string.Empty
                                });
                    }
                    else if (prevUniLockObjectType != r.RightObjectType)
                    {
                        // When the type changes, the open ObjectRight is closed before the next
                        // one opens. Example: rights of types X, Y, X, where X has the smaller
                        // enum value, sort to X, X, Y; the loop writes ObjectRight X with two
                        // FunctionRight children, closes it, then opens ObjectRight Y with one.
                        m_TextWriter.WriteEndElement();
                        prevUniLockObjectType = r.RightObjectType;
                        // Objektrettigheder
                        InsertAttributesAndValues("ObjectRight", string.Empty, new[] { 
                                    "Name", Enum.GetName(typeof(UniLockObjectType), r.RightObjectType), 
                                    "Access", string.Empty
                                });
                    }
                    // Each right becomes a FunctionRight in the current ObjectRight, named after
                    // its sub-object type, with the access level written as its enum name.
                    InsertAttributesAndValues(string.Empty, "FunctionRight", new[] { 
                                "Name", Enum.GetName(typeof(UniLockObjectType), r.SubRightObjectType), 
                                "Access", Enum.GetName(typeof(AccessRight), r.AccessRight)
                            });
                }
                // The three ends run innermost first: the last ObjectRight, then ProgramRight,
                // then AccessRights. They match the three opens that happen only when rights
                // exist.
                m_TextWriter.WriteEndElement();
                m_TextWriter.WriteEndElement();
                m_TextWriter.WriteEndElement();
            }
            // Closes the Operator element whether or not rights were written.
            m_TextWriter.WriteEndElement();
            return LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now, UniLockObjectType.Operator, operatoer.ObjectName, m_ImportTargetDescription);
        }


        /// <summary>
        /// Tidspunkt, hvor administratoradgangskoden blev ændret, skal genskabes
        /// </summary>
        private LogFileItemData StoreAdminAccessCodeLastModifyedInXml(OperatorModuleSetup operatorModuleSetup)
        {
            // There is no Running check here, so this writer produces output and returns success
            // even after cancellation.
            m_IdCounterXml++;
            // Tidspunkt, hvor administratoradgangskoden blev ændret, skal genskabes
            InsertAttribute("AdminAccessCodeLastModifyed", "Name", "Value", operatorModuleSetup.Name);
            // Time is formatted with the current culture, so its text depends on the machine's
            // regional settings.
            InsertAttribute(string.Empty, "Time", "Value", operatorModuleSetup.Timestamp.ToString(CultureInfo.CurrentCulture));
            // Closes the AdminAccessCodeLastModifyed element opened by the first InsertAttribute
            // call.
            m_TextWriter.WriteEndElement();
            var objektTypeNavn = UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.OperatorModuleSetup);
            return LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now, UniLockObjectType.Operator, objektTypeNavn, m_ImportTargetDescription);
        }

        /// <summary>
        /// Comparison passed to Sort in the operator writer. It orders rights only by the integer
        /// value of RightObjectType and ignores SubRightObjectType. For types with values 2 and 5
        /// it returns -1, for 5 and 2 it returns 1, and for 2 and 2 it returns 0.
        /// </summary>
        internal static int RightCompare(DomOperatorRight right1, DomOperatorRight right2)
        {
            if ((int)right1.RightObjectType < (int)right2.RightObjectType)
                return -1;
            // At this point right1's value is not smaller, so the result is 0 for equal types and
            // 1 for a larger one.
            return (right1.RightObjectType == right2.RightObjectType) ? 0 : 1;
        }

        /// <summary>
        /// Specialdagskalendere gemmes i XML
        /// </summary>
        private LogFileItemData StoreSpecialDayCalendarInXml(SpecialDayCalendar specialDayCalendar)
        {
            // The counter is used before the cancellation check, as in the other writers.
            m_IdCounterXml++;
            if (!Running)
            { // operatør afbrød importen
                m_Fejl++;
                return LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now, UniLockObjectType.SpecialDayCalender, specialDayCalendar.ObjectName, m_ImportTargetDescription, UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            // Opens the SpecialDayCalendar element; the calendar is always written with Mode
            // "Create" and Enabled "True".
            InsertAttribute("SpecialDayCalendar", "Name", "Value", specialDayCalendar.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");
            InsertAttribute(string.Empty, "Enabled", "Value", true.ToString());
            // SpecialDays appears only when the calendar has periods.
            if (specialDayCalendar.Periods.Any())
            {
                m_TextWriter.WriteStartElement("SpecialDays");
                foreach (SpecialDayCalendarPeriod period in specialDayCalendar.Periods)
                {
                    // This default label is kept when PeriodTypes has no entry for the period's
                    // type.
                    var tegnTekst = CalendarPeriodType.Workday.ToString();
                    // Looks for the PeriodTypes entry that matches this period's type; when one
                    // exists, its XML name replaces the default. Example: a period whose type is
                    // not in PeriodTypes is written with SpecialDay="Workday".
                    var periodTypePeriodType = specialDayCalendar.PeriodTypes.FirstOrDefault(type => type.PeriodType == period.PeriodType);
                    if (periodTypePeriodType != null)
                        tegnTekst = GetSpecialDayCalendarPeriodeTypeXmlName(periodTypePeriodType.PeriodType);
                    // Only the period's start date is written, split into Year, Month and Day;
                    // PeriodEnd and the time of day are not written. Repeat holds LockedType
                    // through its ToString.
                    InsertAttributesAndValues(string.Empty, "SpecialDay", new[] { 
                                "Year", period.PeriodBegin.Year.ToString(), 
                                "Month", period.PeriodBegin.Month.ToString(), 
                                "Day", period.PeriodBegin.Day.ToString(), 
                                "SpecialDay", tegnTekst, 
                                "Repeat", period.LockedType.ToString()
                            });
                }
                m_TextWriter.WriteEndElement();
            }

            // When PeriodTypes has any entries, those at indices 7 to 12 are written as names A to
            // F. The list must then hold at least 13 entries, or the indexer throws
            // ArgumentOutOfRangeException.
            if (specialDayCalendar.PeriodTypes.Any())
            {
                InsertAttributesAndValues(string.Empty, "FictiveDayNames", new[] { 
                            "A", specialDayCalendar.PeriodTypes[7].ObjectName, 
                            "B", specialDayCalendar.PeriodTypes[8].ObjectName, 
                            "C", specialDayCalendar.PeriodTypes[9].ObjectName, 
                            "D", specialDayCalendar.PeriodTypes[10].ObjectName, 
                            "E", specialDayCalendar.PeriodTypes[11].ObjectName, 
                            "F", specialDayCalendar.PeriodTypes[12].ObjectName
                        });
            }
            // Closes the SpecialDayCalendar element opened by the first InsertAttribute call,
            // whether or not PeriodTypes is empty.
            m_TextWriter.WriteEndElement();

            return LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now, UniLockObjectType.SpecialDayCalender, specialDayCalendar.ObjectName, m_ImportTargetDescription);
        }

        /// <summary>
        /// Tidstabeller gemmes i XML
        /// </summary>
        private LogFileItemData StoreTimetablesInXml(Timetable tidstabeller, List<TimetablePeriod> timePeriods, List<TimetableException> tidstabelUndtagelser, int tableNumber)
        {
            // The ID is consumed whether or not the timetable is written.
            m_IdCounterXml++;
            if (!Running)
            { // operatør afbrød importen
                m_Fejl++;
                return LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now, UniLockObjectType.AccessTimetable, tidstabeller.ObjectName, m_ImportTargetDescription, UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            // Opens the Timetable element; TableNumber is the number passed in by the caller,
            // written unchanged.
            InsertAttribute("Timetable", "Name", "Value", tidstabeller.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");
            InsertAttribute(string.Empty, "TableNumber", "Value", tableNumber.ToString());
            // Periods is written only when there are periods. Each period gives its start and end
            // day and its times in XSD format.
            if (timePeriods.Any())
            {
                m_TextWriter.WriteStartElement("Periods");
                foreach (TimetablePeriod timePeriod in timePeriods)
                    InsertAttributesAndValues(string.Empty, "Period", new[] { 
                                "FromDay", timePeriod.BeginDay.ToString(), 
                                "FromTime", FormatUtils.FormatTime_XSD(timePeriod.BeginTime), 
                                "ToDay", timePeriod.EndDay.ToString(), 
                                "ToTime",  FormatUtils.FormatTime_XSD(timePeriod.EndTime)
                            });
                m_TextWriter.WriteEndElement();
            }
            if (tidstabelUndtagelser.Any())
            {
                // Each exception's ID is its 1-based position in the list.
                m_TextWriter.WriteStartElement("Exceptions");
                for (int index = 0; index < tidstabelUndtagelser.Count; index++)
                {
                    var navnUndtagelse = tidstabelUndtagelser[index].Name;
                    var fellesundtagelseUndtagelsenavn = string.Empty;
                    bool fellesUndtagelsePerodeAktiv = false;
                    // A nonzero PeriodOid marks the exception as using a shared exception period,
                    // whose name is looked up. Otherwise SharedName stays empty and the flag stays
                    // false.
                    if (tidstabelUndtagelser[index].PeriodOid != 0)
                    {
                        fellesUndtagelsePerodeAktiv = true;
                        fellesundtagelseUndtagelsenavn = GetSharedExceptionNameFromOid(tidstabelUndtagelser[index].PeriodOid);
                    }
                    // An exception whose Function is not an ExceptionFunctionTimetable is skipped,
                    // but the index still advances, so IDs keep their list positions and can have
                    // gaps. Example: of three exceptions, if the second has another function type,
                    // IDs 1 and 3 are written.
                    var exFunction = tidstabelUndtagelser[index].Function as ExceptionFunctionTimetable;
                    if (exFunction != null)
                    {
                        var funktionTekst = string.Empty;
                        var tidstabel_SpecialDayCalenderTekst = string.Empty;
                        // Only OtherTimetable and SpecialDay fill the reference text, with the
                        // referenced timetable's name or the period type's XML name. ConstantOn
                        // and ConstantOff leave it empty, and any other function type leaves both
                        // texts empty.
                        switch (exFunction.FunctionType)
                        {
                            case TimetableFunction.ConstantOn:
                                funktionTekst = "ConstantOn";
                                break;
                            case TimetableFunction.ConstantOff:
                                funktionTekst = "ConstantOff";
                                break;
                            case TimetableFunction.OtherTimetable:
                                funktionTekst = "OtherTimeTable";
                                tidstabel_SpecialDayCalenderTekst = GetTimetableNameFromOid(exFunction.OtherTimetableOid);
                                break;
                            case TimetableFunction.SpecialDay:
                                funktionTekst = "UseSpecialday";
                                tidstabel_SpecialDayCalenderTekst = GetSpecialDayCalendarPeriodeTypeXmlName(exFunction.PeriodType);
                                break;
                        }
                        InsertAttributesAndValues(string.Empty, "Exception", new[] { 
                                    "ID", "" + (index + 1), 
                                    "Enabled", tidstabelUndtagelser[index].Active.ToString(), 
                                    "SharedExceptionPeriodEnabled", fellesUndtagelsePerodeAktiv.ToString(), 
                                    "SharedName", fellesundtagelseUndtagelsenavn, 
                                    "Name", navnUndtagelse, 
                                    "From", FormatUtils.FormatTime_XSD(tidstabelUndtagelser[index].PeriodBegin), 
                                    "To", FormatUtils.FormatTime_XSD(tidstabelUndtagelser[index].PeriodEnd), 
                                    "Function", funktionTekst, 
                                    "TimeTableOrSpecialDay",  tidstabel_SpecialDayCalenderTekst
                                });
                    }
                }
                m_TextWriter.WriteEndElement();
            }
            // Note is written after Exceptions and only when it has text; a null or empty note
            // produces no element.
            if (!String.IsNullOrEmpty(tidstabeller.Note))
                InsertAttribute(string.Empty, "Note", "Value", tidstabeller.Note);
            // Closes the Timetable element opened by the first InsertAttribute call.
            m_TextWriter.WriteEndElement();
            return LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now, UniLockObjectType.AccessTimetable, tidstabeller.ObjectName, m_ImportTargetDescription);
        }

        /// <summary>
        /// Sikkerhedsniveautidstabeller gemmes i XML
        /// </summary>
        private LogFileItemData StoreSecurityLevelTimetablesInXml(SecurityTimetable sikkerhedsniveauTidstabel, List<SecurityTimetableLevel> securityLevelShifts, List<TimetableException> sikkerhedsniveauTidstabelUndtagelse, int tableNumber)
        {
            // As in the other writers, the counter advances before the cancellation check.
            m_IdCounterXml++;
            if (!Running)
            { // operatør afbrød importen
                m_Fejl++;
                return LogFileItemData.ObjectCreateError(m_IdCounterXml, DateTime.Now, UniLockObjectType.SecurityLevelTimetable, sikkerhedsniveauTidstabel.ObjectName, m_ImportTargetDescription, UnilockResources.LOG_FUNCTION_IMPORT_CANCELLED_BY_OPERATOR);
            }

            // The layout matches the timetable writer, except that level shifts replace periods
            // and exceptions may carry a security level.
            InsertAttribute("SecurityLevelTimetable", "Name", "Value", sikkerhedsniveauTidstabel.ObjectName);
            InsertAttribute(string.Empty, "Mode", "Value", "Create");
            InsertAttribute(string.Empty, "TableNumber", "Value", tableNumber.ToString());
            if (securityLevelShifts.Any())
            {
                m_TextWriter.WriteStartElement("LevelShifts");
                // Each level shift gives its day, its time in XSD format and its security level
                // through ToString.
                foreach (SecurityTimetableLevel securityLevelShift in securityLevelShifts)
                    InsertAttributesAndValues(string.Empty, "LevelShift", new[] { 
                                "Day", securityLevelShift.Day.ToString(), 
                                "Time", FormatUtils.FormatTime_XSD(securityLevelShift.Time),
                                "SecurityLevel", securityLevelShift.SecurityLevel.ToString()
                            });

                m_TextWriter.WriteEndElement();
            }
            if (sikkerhedsniveauTidstabelUndtagelse.Any())
            {
                m_TextWriter.WriteStartElement("Exceptions");
                for (int index = 0; index < sikkerhedsniveauTidstabelUndtagelse.Count; index++)
                {
                    var fellesundtagelseUndtagelsenavn = string.Empty;
                    bool fellesUndtagelsePerodeAktiv = false;
                    // A PeriodOid greater than zero links the exception to a shared period, whose
                    // name is looked up.
                    if (sikkerhedsniveauTidstabelUndtagelse[index].PeriodOid > 0)
                    {
                        fellesUndtagelsePerodeAktiv = true;
                        fellesundtagelseUndtagelsenavn = GetSharedExceptionNameFromOid(sikkerhedsniveauTidstabelUndtagelse[index].PeriodOid);
                    }
                    // Exceptions with any other function class are skipped, and their positions
                    // leave gaps in the written IDs.
                    var exFunction = sikkerhedsniveauTidstabelUndtagelse[index].Function as ExceptionFunctionSecurityTimetable;
                    if (exFunction != null)
                    {
                        var funktionTekst = string.Empty;
                        var secLevelText = string.Empty;
                        var tidstabel_SpecialDayCalenderTekst = string.Empty;
                        // ConstantSecurityLevel fills only SecurityLevel, with the enum member's
                        // name. OtherTimetable and SpecialDay fill only the
                        // timetable-or-special-day reference, so the two attributes are never both
                        // set.
                        switch (exFunction.FunctionType)
                        {
                            case SecurityTimetableFunction.ConstantSecurityLevel:
                                funktionTekst = "ConstantLevel";
                                secLevelText = Enum.GetName(typeof(SecurityLevelType), exFunction.SecurityLevel); // sikkerhedsniveau
                                break;
                            case SecurityTimetableFunction.OtherTimetable:
                                funktionTekst = "OtherTimeTable";
                                tidstabel_SpecialDayCalenderTekst = GetSecLevelTimetableNameFromOid(exFunction.OtherTimetableOid); // sikkerhedsniveautidstabellen 
                                break;
                            case SecurityTimetableFunction.SpecialDay:
                                funktionTekst = "UseSpecialday";
                                tidstabel_SpecialDayCalenderTekst =  GetSpecialDayCalendarPeriodeTypeXmlName(exFunction.PeriodType);
                                break;
                        }
                        InsertAttributesAndValues(string.Empty, "Exception", new[] { 
                                    "ID", "" + (index + 1), 
                                    "Enabled", sikkerhedsniveauTidstabelUndtagelse[index].Active.ToString(), 
                                    "SharedExceptionPeriodEnabled", fellesUndtagelsePerodeAktiv.ToString(), 
                                    "SharedName", fellesundtagelseUndtagelsenavn, 
                                    "Name", sikkerhedsniveauTidstabelUndtagelse[index].Name, 
                                    "From", FormatUtils.FormatTime_XSD(sikkerhedsniveauTidstabelUndtagelse[index].PeriodBegin), 
                                    "To", FormatUtils.FormatTime_XSD(sikkerhedsniveauTidstabelUndtagelse[index].PeriodEnd), 
                                    "Function", funktionTekst, 
                                    "SecurityLevel", secLevelText, 
                                    "TimeTableOrSpecialday",  tidstabel_SpecialDayCalenderTekst
                                });
                    }
                }
                m_TextWriter.WriteEndElement();
            }
            // Note follows Exceptions and is omitted when it is null or empty.
            if (!String.IsNullOrEmpty(sikkerhedsniveauTidstabel.Note))
                InsertAttribute(string.Empty, "Note", "Value", sikkerhedsniveauTidstabel.Note);
            // Closes the SecurityLevelTimetable element opened by the first InsertAttribute call.
            m_TextWriter.WriteEndElement();
            return LogFileItemData.ObjectCreateOk(m_IdCounterXml, DateTime.Now, UniLockObjectType.SecurityLevelTimetable, sikkerhedsniveauTidstabel.ObjectName, m_ImportTargetDescription);
        }
        #endregion

    }
}
