/*
 * Validates, saves and loads import channel setups, and writes the activity log entries that
 * bracket an import run. Save runs its checks in a fixed order before the base class persists
 * anything: the list must not be null, at most one web service channel may be active, and each
 * active channel's type-specific rules must hold. A failed check throws a
 * DataManipulationException that Save's catch turns into the returned result, so nothing is
 * persisted. Each public method catches its own exceptions and reports failure only through the
 * returned UniLockDBResult, never by throwing. The log methods stamp each entry with the channel
 * name taken from the given driver setup before handing it to ActivityLogHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class DataImportChannelManipulator : DataExchangeChannelManipulator<ImportDriverSetup>, IDataImportChannelManipulator
    {
        /// <summary>
        /// Passed to the base class on every save and load so that only import channels are read
        /// and written here.
        /// </summary>
        private const DataExchangeType ExchangeType = DataExchangeType.Import;
        /// <summary>
        /// Upper bound on active web service import channels; inactive web service channels do not
        /// count towards it.
        /// </summary>
        private const int MaxWebServiceImportChannels = 1;

        /// <summary>
        /// Holds no state of its own; the factory and both repositories go straight to the base
        /// class.
        /// </summary>
        public DataImportChannelManipulator(IBusinessLayerFactory bizLayerFactory, IDataExchangeInternalResourcesRepository internalResourcesRepository, IDataExchangeResourceBridgeRepository resourceBridgeRepository)
            : base(bizLayerFactory, internalResourcesRepository, resourceBridgeRepository)
        {
        }

        public UniLockDBResult Save(List<ImportDriverSetup> importDriverSetups, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // Validation comes before the empty check, so an oversized or invalid list is
                // rejected even when it would otherwise count as empty.
                ValidateNotNull(importDriverSetups);
                ValidateMaxWebServiceImportChannels(importDriverSetups);
                ValidateDriverSetups(importDriverSetups);

                // An empty exchange returns OK without calling SaveDataExchange, so nothing is
                // written.
                if (IsDataExchangeEmpty(importDriverSetups))
                {
                    return result;
                }

                SaveDataExchange(importDriverSetups, sessionInfo, saveToLog, showLog, ExchangeType);
            }
            catch (DataManipulationException ex)
            {
                // A validation failure carries its own result, such as
                // TooManyWebServiceImportChannels, which is returned as is.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                // Any other exception becomes a generic Exception result tagged as an update of a
                // DataExchange object.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Update,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;

        }

        public UniLockDBResult Load(out List<ImportDriverSetup> importDriverSetups)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // Set before the call so the out parameter holds an empty list if loading throws
            // before LoadDataExchange assigns it.
            importDriverSetups = new List<ImportDriverSetup>();

            try
            {
                LoadDataExchange(out importDriverSetups, ExchangeType);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                // Unexpected failures are reported as a Load action, unlike Save, which reports
                // them as Update.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Load,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Save the first log entry when an import has started
        /// </summary>
        /// <param name="importDriverSetup"></param>
        /// <param name="importPath"></param>
        /// <param name="sessionInfo"></param>
        /// <param name="createSystemLog"></param>
        /// <returns></returns>
        public UniLockDBResult SaveLogStarted(ImportDriverSetup importDriverSetup, string importPath, dbSessionInfo sessionInfo, bool createSystemLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            try
            {
                // The operator action is always written; only the activity log entry further down
                // depends on createSystemLog.
                DataManipulation.OperatorActionInternal.SaveLogInternal(
                    new dbOperatorAction(PollingLogNumber.ResourceDataImportStarted, UniLockObjectType.Task), sessionInfo);

                if (createSystemLog)
                {
                    var logEntry = new dbLogEntry()
                    {
                        LogNumber = PollingLogNumber.Log000021202,
                        ImportPath = importPath,
                        ExchangeChannelName = GetExchangeChannelName(importDriverSetup)
                    };
                    ActivityLogHandler.AddLog(logEntry);
                }

            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                // Errors here are attributed to a LogEntry object, not to DataExchange as in Save
                // and Load.
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception,
                    PersistenceAction.Update,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.LogEntry));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
            return result;
        }

        public UniLockDBResult SaveLogSummary(ImportDriverSetup importDriverSetup, uint importTotal, uint importWarnings, uint importErrors)
        {
            // Only the error count decides the alarm type; warnings are recorded but never raise
            // it. For example, 10 handled, 3 warnings and 0 errors gives Normal, while 1 error
            // gives Unsatisfied.
            var logEntry = new dbLogEntry()
            {
                LogNumber = PollingLogNumber.ResourceDataImportSummary,
                NumberOfImportHandled = importTotal,
                NumberOfImportErrors = importErrors,
                NumberOfImportWarnings = importWarnings,
                AlarmType = importErrors == 0 ? AlarmTypes.Normal : AlarmTypes.Unsatisfied
            };
            return SaveLog(importDriverSetup, logEntry);
        }

        public UniLockDBResult SaveLog(ImportDriverSetup importDriverSetup, dbLogEntry logEntry)
        {
            var result = UniLockDBResult.OK;

            try
            {
                // Overwrites any channel name already on the caller's entry, so the name always
                // comes from the given driver setup.
                logEntry.ExchangeChannelName = GetExchangeChannelName(importDriverSetup);
                ActivityLogHandler.AddLog(logEntry);
            }
            catch (DataManipulationException checkEx)
            {
                result = checkEx.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, checkEx.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.Exception, PersistenceAction.Update,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.LogEntry));
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        private void ValidateDriverSetups(List<ImportDriverSetup> importDriverSetups)
        {
            foreach (ImportDriverSetup importDriverSetup in importDriverSetups)
            {
                // Inactive channels skip validation entirely, so they may keep duplicated person
                // groups or malformed location ids.
                if (importDriverSetup.Active)
                {
                    // Seeded with the channel name so any error text appended by a validator reads
                    // as that channel name followed by the problem.
                    var sb = new StringBuilder(GetExchangeChannelName(importDriverSetup));

                    switch (importDriverSetup.ChannelType)
                    {
                        case ImportChannelType.ActiveDirectory:
                            // The as-cast gives null when the object is not the matching subclass;
                            // the Active Directory, Conventus and Winkas validators then do
                            // nothing.
                            ValidateImportDriverSetupActiveDirectory(importDriverSetup as ImportDriverSetupActiveDirectory, sb);
                            break;
                        case ImportChannelType.Conventus:
                            ValidateImportDriverSetupConventus(importDriverSetup as ImportDriverSetupConventus, sb);
                            break;
                        case ImportChannelType.Winkas:
                            ValidateImportDriverSetupWinkas(importDriverSetup as ImportDriverSetupWinkas, sb);
                            break;
                        case ImportChannelType.Pronestor:
                            ValidateImportDriverSetupPronestor(importDriverSetup as ImportDriverSetupPronestor, sb);
                            break;
                        // Channel types without a case here, web service among them, get no
                        // per-channel checks in this method.
                        default:
                            break;
                    }
                }
            }
        }

        private void ValidateMaxWebServiceImportChannels(List<ImportDriverSetup> importDriverSetups)
        {
            UniLockDBResult uniLockDbResult = UniLockDBResult.TooManyWebServiceImportChannels;

            // The error info is built on every call, even when the limit holds, because
            // ThrowConditional takes it alongside the condition.
            IPersistenceInfo printError = PersistFactories.PersistInfo.Get(uniLockDbResult, PersistenceAction.Validation,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange),
                PersistFactories.MessageInfo.Get("ValidateMaxWebServiceImportChannels  (importDriverSetups.Count(d => ((d.ChannelType == ImportChannelType.WebService) && d.Active)) > {0}", MaxWebServiceImportChannels), 1);

            // Counts active web service channels and compares the count with the maximum of one.
            // Two active ones give 2 > 1 and the check fails; one active and one inactive give 1
            // and it passes.
            DataManipulationException.ThrowConditional(importDriverSetups.Count(d => ((d.ChannelType == ImportChannelType.WebService) && d.Active)) > MaxWebServiceImportChannels, printError);
        }


        private void ValidateImportDriverSetupActiveDirectory(ImportDriverSetupActiveDirectory importDriverSetup, StringBuilder messageSb)
        {
            if (importDriverSetup != null)
            {
                // One occurrence list spans all AD groups of this channel, so a person group may
                // appear under only one AD group per channel; other channels start with a fresh
                // list.
                var personGroupOccurrences = new List<long>();
                foreach (var accessRightsAdGroup in importDriverSetup.AccessRightsAdGroups.Values)
                {
                    ValidatePersonGroups(ref personGroupOccurrences, accessRightsAdGroup.PersonGroups.Values, DataExchangeSetupType.Accessor, messageSb);
                }
            }
        }

        private void ValidateImportDriverSetupConventus(ImportDriverSetupConventus importDriverSetup, StringBuilder messageSb)
        {
            if (importDriverSetup != null)
            {
                // Shared across all admittance units of this channel, so a person group may be
                // assigned to only one unit per channel.
                var personGroupOccurrences = new List<long>();
                foreach (var admittanceUnit in importDriverSetup.AdmittanceUnits.Values)
                {
                    ValidatePersonGroups(ref personGroupOccurrences, admittanceUnit.PersonGroups.Values, DataExchangeSetupType.Accessor, messageSb);
                }
            }
        }

        private void ValidateImportDriverSetupWinkas(ImportDriverSetupWinkas importDriverSetup, StringBuilder messageSb)
        {
            if (importDriverSetup != null)
            {
                // Shared across all booking resources of this channel; duplicates are reported
                // with the Booking description instead of Accessor.
                var personGroupOccurrences = new List<long>();
                foreach (var bookingResource in importDriverSetup.BookingResources.Values)
                {
                    ValidatePersonGroups(ref personGroupOccurrences, bookingResource.PersonGroups.Values, DataExchangeSetupType.Booking, messageSb);
                }
            }
        }
        private void ValidateImportDriverSetupPronestor(ImportDriverSetupPronestor importDriverSetup, StringBuilder messageSb)
        {
            // An empty or null value passes. Otherwise it must be digits separated by commas, with
            // optional spaces around each comma and an optional trailing comma. "12, 34,5" and "7
            // ," pass, while "12 34", "12,,3" and a leading comma or space fail.
            if (!string.IsNullOrEmpty(importDriverSetup.LocationIds) && !Regex.IsMatch(importDriverSetup.LocationIds, @"^([0-9]+\s{0,}\,\s{0,})*[0-9]+\s{0,}\,{0,1}$"))
            {
                // Appends after the channel name already in the builder, so the thrown message
                // names both the channel and the bad value.
                messageSb.AppendFormat(UnilockResources.IMPORT_CHANNEL_ERROR_PRONESTOR_LOCATION_IDS, importDriverSetup.LocationIds);
                IPersistenceInfo printError = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Exception, PersistenceAction.Validation,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange),
                    PersistFactories.MessageInfo.Get(nameof(ValidateImportDriverSetupPronestor)), 
                    messageSb.ToString());
                // Throws at once, so Save stops and reports this error without checking the
                // remaining channels.
                DataManipulationException.Throw(printError, FunctionFailSeverity.Error  );
            }
        }

        private void ValidatePersonGroups(ref List<long> personGroupOccurrences,
            IEnumerable<ImportSubObjectPrioritized> personGroups, DataExchangeSetupType setupType, StringBuilder messageSb)
        {
            foreach (ImportSubObjectPrioritized personGroup in personGroups)
            {
                // Linear search over the OIDs seen so far; the first OID that repeats stops
                // validation.
                if (!personGroupOccurrences.Contains(personGroup.OID))
                {
                    personGroupOccurrences.Add(personGroup.OID);
                }
                else
                {
                    // Translates the setup type so the message says whether the duplicate was
                    // found among accessor or booking groups.
                    var setupTypeDescription = GetSetupTypeDescription(setupType);

                    string name;
                    // Uses the message with the group's name when the name lookup succeeds,
                    // otherwise the unnamed message. Either way only the setup type and possibly
                    // the name are formatted into it.
                    messageSb.Append(this.DataManipulation.GeneralObject.GetName(out name, personGroup.OID).IsOk
                        ? string.Format(UnilockResources.IMPORT_CHANNEL_ERROR_DUPLICATED_NAMED_PERSON_GROUP.DefaultEscapeSequences(), setupTypeDescription, name)
                        : string.Format(UnilockResources.IMPORT_CHANNEL_ERROR_DUPLICATED_PERSON_GROUP.DefaultEscapeSequences(), setupTypeDescription));

                    IPersistenceInfo printError = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Exception, PersistenceAction.Validation,
                                                    PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange),
                                                    PersistFactories.MessageInfo.Get(nameof(ValidatePersonGroups)), 
                                                    messageSb.ToString());
                    // Throws on the first duplicate, so the builder holds at most one error
                    // message after the channel name.
                    DataManipulationException.Throw(printError, FunctionFailSeverity.Error  );
                }
            }
        }

        private string GetSetupTypeDescription(DataExchangeSetupType setupType)
        {
            switch (setupType)
            {
                case DataExchangeSetupType.Booking:
                    return UnilockResources.DATA_EXCHANGE_BOOKING;
                case DataExchangeSetupType.Accessor:
                    return UnilockResources.DATA_EXCHANGE_ACCESSOR;
                case DataExchangeSetupType.Synchronization:
                    return UnilockResources.DATA_EXCHANGE_SYNCHRONIZATION;
                default:
                    // Any other setup type yields an empty description, leaving that slot blank in
                    // the formatted message.
                    return string.Empty;
            }
        }
    }
}
