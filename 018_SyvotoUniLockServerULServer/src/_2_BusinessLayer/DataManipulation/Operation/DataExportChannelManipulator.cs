/*
 * Validates export channel driver setups, saves them, and loads them back, using the shared
 * exchange logic of the generic base class with the Export exchange type. Save first checks the
 * list for null and runs the per-channel rules (Salto, Nox, Sia) on each active setup. It returns
 * OK without writing when the base reports the exchange empty, and otherwise hands the list to the
 * base save routine. Each validation helper appends a localized error to a StringBuilder that
 * begins with the channel name, then passes a PersistInfo to DataManipulationException.Throw. Save
 * and Load turn DataManipulationException into its own Result and wrap any other exception into an
 * Error result, tracing both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// ValidateNotNull, IsDataExchangeEmpty, SaveDataExchange, LoadDataExchange,
    /// GetExchangeChannelName and DataLayerWrapped are used unqualified here and are not declared
    /// in this class, so they come from the DataExchangeChannelManipulator base hierarchy. This
    /// class adds the per-channel validation rules and the Export-tagged error results.
    /// </summary>
    public class DataExportChannelManipulator : DataExchangeChannelManipulator<ExportDriverSetup>, IDataExportChannelManipulator
    {
        private const DataExchangeType ExchangeType = DataExchangeType.Export;

        /// <summary>
        /// Passes all three dependencies unchanged to the base class. Apart from a constant, this
        /// class declares no fields, so every call works only on its arguments and on what the base
        /// holds.
        /// </summary>
        public DataExportChannelManipulator(IBusinessLayerFactory bizLayerFactory,
                                            IDataExchangeInternalResourcesRepository internalResourcesRepository,
                                            IDataExchangeResourceBridgeRepository resourceBridgeRepository)
                : base(bizLayerFactory, internalResourcesRepository, resourceBridgeRepository)
        {
        }

        /// <summary>
        /// Returns a result instead of throwing: OK on success or on an empty exchange, the
        /// exception's own Result for validation failures, and a generic Error result for anything
        /// else. saveToLog and showLog are not read here; they are only forwarded to
        /// SaveDataExchange.
        /// </summary>
        public UniLockDBResult Save(List<ExportDriverSetup> exportDriverSetups,
                                    dbSessionInfo sessionInfo,
                                    bool saveToLog,
                                    bool showLog)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // The null check comes first so that ValidateDriverSetups never starts iterating a
                // null list.
                ValidateNotNull(exportDriverSetups);

                // Validation runs before the emptiness check. Every active setup must therefore
                // pass its channel rules even when the list then turns out to have nothing to
                // save; inactive setups are exempt.
                ValidateDriverSetups(exportDriverSetups);

                // When the base reports nothing to store, Save returns OK and never calls
                // SaveDataExchange.
                if (IsDataExchangeEmpty(exportDriverSetups))
                {
                    return result;
                }

                // The Export type tells the shared base routine which kind of exchange these
                // setups belong to.
                SaveDataExchange(exportDriverSetups,
                                 sessionInfo,
                                 saveToLog,
                                 showLog,
                                 DataExchangeType.Export);
            }
            catch (DataManipulationException ex)
            {
                // A validation failure already carries a prepared result, including the message
                // that starts with the channel name, so it is returned unchanged instead of being
                // rebuilt.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError("DataExportChannelManipulator::Save  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                // Any other exception becomes a generic Error result tagged with the save action
                // and the ExportDriverSetup object type at Cosmetic severity. One example is the
                // ArgumentOutOfRangeException that GetNoxOperatorProfileName throws for an
                // unmapped profile type.
                result = PersistFactories.UniLockDbResult.Get(ex,
                                                              UniLockDBResultEnums.Error,
                                                              PersistenceAction.SaveExportDriverSetup,
                                                              PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                              FunctionFailSeverity.Cosmetic);
                SyvotoTrace.Tracer.TraceError("DataExportChannelManipulator::Save  Exception  {0}", ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Mirrors Save's error handling but has no validation step. The out list is always
        /// assigned, even when the result is not OK.
        /// </summary>
        public UniLockDBResult Load(out List<ExportDriverSetup> exportDriverSetups)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // An out argument is written by reference. If LoadDataExchange throws before it
            // assigns its out parameter, the caller still gets this empty list rather than an
            // unassigned value, and the catch paths need no assignment of their own.
            exportDriverSetups = new List<ExportDriverSetup>();

            try
            {
                // The Export type selects which stored exchange channels the base reads back.
                LoadDataExchange(out exportDriverSetups,
                                 DataExchangeType.Export);
            }
            catch (DataManipulationException ex)
            {
                // Keeps the result prepared inside the exception, as Save does.
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError("DataExportChannelManipulator::Load  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception ex)
            {
                // Uses the same wrapping as Save but tags it with the load action, so traces and
                // results tell the two operations apart.
                result = PersistFactories.UniLockDbResult.Get(ex,
                                                              UniLockDBResultEnums.Error,
                                                              PersistenceAction.LoadExportDriverSetup,
                                                              PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                              FunctionFailSeverity.Cosmetic);
                SyvotoTrace.Tracer.TraceError("DataExportChannelManipulator::Load  Exception  {0}", ex.ToString());
            }

            return result;
        }

        #region private methods
        /// <summary>
        /// Walks every setup in list order and sends each active one to the validator for its
        /// channel type. The first failing setup determines the reported error.
        /// </summary>
        private void ValidateDriverSetups(List<ExportDriverSetup> exportDriverSetups)
        {
            foreach (ExportDriverSetup ds in exportDriverSetups)
            {
                // Inactive setups are not validated at all, so a disabled channel can be saved
                // with incomplete or invalid settings.
                if (!ds.Active)
                {
                    continue;
                }

                // One builder per setup. It starts with the channel name and a vertical-tab
                // character that separates that name from the error text the validators append.
                // Each error message therefore names the channel it came from.
                var messageSb = new StringBuilder(GetExchangeChannelName(ds));
                messageSb.Append("\v");

                // Channel types other than Salto, Nox and Sia match no case and pass without
                // checks.
                switch (ds.ChannelType)
                {
                    case ExportChannelType.Salto:
                        ValidateExportDriverSetupSalto(ds,
                                                       messageSb);
                        break;
                    case ExportChannelType.Nox:
                        ValidateExportDriverSetupNox(ds,
                                                     messageSb);
                        break;
                    case ExportChannelType.Sia:
                        ValidateExportDriverSetupSia(ds,
                                                     messageSb);
                        break;
                }
            }
        }

        /// <summary>
        /// Applies only when the setup implements the Salto fields interface; any other setup
        /// passes silently. Field validity is checked before field composition, each with its own
        /// localized message.
        /// </summary>
        private void ValidateExportDriverSetupSalto(ExportDriverSetup setup,
                                                    StringBuilder messageSb)
        {
            if (setup is IExportDriverSetupSaltoFields saltoFields)
            {
                if (!saltoFields.IsFieldsValid())
                {
                    //salto fields are invalid
                    messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_SALTO_FIELDS_INVALID.DefaultEscapeSequences());

                    // Salto failures use Important severity, while every Nox and Sia check in this
                    // class uses Cosmetic.
                    DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                     PersistenceAction.ValidateExportDriverSetup,
                                                                                     PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                     PersistFactories.MessageInfo.Get("ValidateExportDriverSetupNoxMissingIds"),
                                                                                     messageSb.ToString()),
                                                    FunctionFailSeverity.Important);
                }

                // Composition is checked only after the fields themselves are valid, so a setup
                // with bad fields gets the field message first.
                if (!saltoFields.IsFieldsCompositionValid())
                {
                    //salto fields are invalid
                    messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_SALTO_FIELDS_COMPOSITION_INVALID.DefaultEscapeSequences());

                    DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                     PersistenceAction.ValidateExportDriverSetup,
                                                                                     PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                     PersistFactories.MessageInfo.Get("ValidateExportDriverSetupNoxMissingIds"),
                                                                                     messageSb.ToString()),
                                                    FunctionFailSeverity.Important);
                }
            }
        }

        /// <summary>
        /// Runs up to two groups of checks. User-profile checks need both the operator-profile and
        /// the user-profile interfaces, because they compare user profiles against operator profile
        /// ids. Operator checks need only the operator-profile interface. Both groups write to the
        /// same message builder.
        /// </summary>
        private void ValidateExportDriverSetupNox(ExportDriverSetup setup,
                                                  StringBuilder messageSb)
        {
            // The pattern variables from both type tests are used together, so this block runs
            // only for setups that implement both interfaces.
            if (setup is IExportDriverSetupNoxOperatorProfiles noxOperatorProfiles &&
                setup is IExportDriverSetupNoxUserProfiles noxUserProfiles)
            {
                // The order is missing ids, then duplicated ids, then ids that clash with operator
                // profiles.
                VerifyNoxMissingUserProfileIdsNotMissing(noxUserProfiles,
                                                         messageSb);
                VerifyNoxUserProfileIdsNotDuplicated(noxUserProfiles,
                                                     messageSb);

                // Despite the variable name, these are the operator profile types whose ids become
                // forbidden for user profiles. For example, if the Admin operator profile uses id
                // 1 and the Service profile uses id 2, any person group mapped to 1 or 2 is
                // reported by VerifyNoxUserProfileIdsNotIlligal.
                var allowedNoxOperatorProfileTypes = new List<NoxOperatorProfileType>()
                {
                    NoxOperatorProfileType.Admin,
                    NoxOperatorProfileType.Service
                };
                var illigalProfileIds = noxOperatorProfiles.GetOperatorProfileIds(allowedNoxOperatorProfileTypes.ToArray());
                VerifyNoxUserProfileIdsNotIlligal(noxUserProfiles,
                                                  illigalProfileIds,
                                                  messageSb);
            }

            // Tested separately from the block above, so a setup with operator profiles but no
            // user profiles still gets its operator settings checked.
            if (setup is IExportDriverSetupNoxOperatorProfiles noxProfiles)
            {
                VerifyNoxOperatorProfileIdsValid(noxProfiles,
                                                 messageSb);
                VerifyNoxOperatorUserCodesValid(noxProfiles,
                                                messageSb);
                VerifyNoxOperatorUserCodesNotDuplicated(noxProfiles,
                                                        messageSb);

                // Presence is checked before validity, so an empty operator name gets the
                // missing-name message and is not sent to IsValidPersonName first.
                VerifyNoxOperatorNamePresent(noxProfiles,
                                             messageSb);
                VerifyNoxOperatorNameValid(noxProfiles,
                                           messageSb);
            }
        }

        /// <summary>
        /// Reports null and empty names alike, through string.IsNullOrEmpty.
        /// </summary>
        private void VerifyNoxOperatorNamePresent(IExportDriverSetupNoxOperatorProfiles noxOperatorProfiles,
                                                  StringBuilder messageSb)
        {
            if (string.IsNullOrEmpty(noxOperatorProfiles.OperatorName))
            {
                //operator name is missing
                messageSb.Append(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_MISSING_OPERATOR_NAME.DefaultEscapeSequences());

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxOperatorNamePresent)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        private void VerifyNoxOperatorNameValid(IExportDriverSetupNoxOperatorProfiles noxOperatorProfiles,
                                                StringBuilder messageSb)
        {
            // The name counts as valid only if the IsValidPersonName extension accepts it. The
            // failing name is formatted into the message so the user can see which text was
            // rejected.
            if (!noxOperatorProfiles.OperatorName.IsValidPersonName())
            {
                //operator name is not valid
                messageSb.Append(string.Format(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_INVALID_OPERATOR_NAME.DefaultEscapeSequences(),
                                               noxOperatorProfiles.OperatorName));

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxOperatorNameValid)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        /// <summary>
        /// Checks all operator profiles before reporting, so one message lists every bad profile
        /// id, followed by an instruction naming the Admin and Service profiles.
        /// </summary>
        private void VerifyNoxOperatorProfileIdsValid(IExportDriverSetupNoxOperatorProfiles noxOperatorProfiles,
                                                      StringBuilder messageSb)
        {
            var profileIdsValid = true;
            foreach (ExportDriverSetupNoxOperatorProfile profile in noxOperatorProfiles.OperatorProfiles)
            {
                // A profile fails if its own id is invalid, or if it is not a Service profile but
                // reuses an id held by a Service profile. For example, with Service id 7 and Admin
                // id 7, only the Admin entry is flagged; a Service profile is never flagged by the
                // second condition.
                if (!profile.IsProfileIdValid() ||
                    (profile.ProfileType != NoxOperatorProfileType.Service &&
                     noxOperatorProfiles.GetOperatorProfileIds(NoxOperatorProfileType.Service).Contains(profile.ProfileId)))
                {
                    messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_INVALID_PROFILE_ID.DefaultEscapeSequences(),
                                           profile.ProfileId,
                                           string.Format(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_OPERATOR_PROFILE,
                                                         GetNoxOperatorProfileName(profile.ProfileType)));

                    // The loop keeps going after a failure so that the remaining bad profiles are
                    // also appended.
                    profileIdsValid = false;
                }
            }

            // The instruction text is appended once after all per-profile lines, never once per
            // failing profile.
            if (!profileIdsValid)
            {
                //operator profiles are not valid
                messageSb.Append(string.Format(UnilockResources.EXPORT_CHANNEL_INSTRUCTION_NOX_OPERATOR_PROFILE.DefaultEscapeSequences(),
                                               GetNoxOperatorProfileName(NoxOperatorProfileType.Admin),
                                               GetNoxOperatorProfileName(NoxOperatorProfileType.Service)));

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxOperatorProfileIdsValid)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        /// <summary>
        /// Collects every operator profile whose user code is missing or out of range, then reports
        /// them together with the same instruction text used for profile ids.
        /// </summary>
        private void VerifyNoxOperatorUserCodesValid(IExportDriverSetupNoxOperatorProfiles noxOperatorProfiles,
                                                     StringBuilder messageSb)
        {
            var userCodesValid = true;
            foreach (IExportDriverSetupNoxOperatorProfile profile in noxOperatorProfiles.OperatorProfiles)
            {
                // The stored user code is decrypted with ULEncryption.DecryptWithUniLockKey and
                // must parse as an unsigned integer from 1 to 9999999, at most seven digits. For
                // example, "1234567" passes, while "0", "10000000" and non-numeric text fail. A
                // missing code fails before any decryption is attempted.
                if (!profile.IsUserCodePresent() ||
                    !uint.TryParse(ULEncryption.DecryptWithUniLockKey(profile.UserCode,
                                                                      true),
                                   out uint userCode) ||
                    1 > userCode ||
                    userCode > 9999999)
                {
                    messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_INVALID_USER_CODE.DefaultEscapeSequences(),
                                           string.Format(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_OPERATOR_PROFILE,
                                                         GetNoxOperatorProfileName(profile.ProfileType)));

                    userCodesValid = false;
                }
            }

            // The instruction is added once after the per-profile lines, as in
            // VerifyNoxOperatorProfileIdsValid.
            if (!userCodesValid)
            {
                //operator codes are not valid
                messageSb.Append(string.Format(UnilockResources.EXPORT_CHANNEL_INSTRUCTION_NOX_OPERATOR_PROFILE.DefaultEscapeSequences(),
                                                GetNoxOperatorProfileName(NoxOperatorProfileType.Admin),
                                                GetNoxOperatorProfileName(NoxOperatorProfileType.Service)));

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxOperatorUserCodesValid)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        /// <summary>
        /// Relies on FindDuplicatedUserCodes to find clashes. Whatever values repeat, the message
        /// always names both the Admin and the Service profiles, since only those two types have
        /// names here.
        /// </summary>
        private void VerifyNoxOperatorUserCodesNotDuplicated(IExportDriverSetupNoxOperatorProfiles noxOperatorProfiles,
                                                             StringBuilder messageSb)
        {
            IEnumerable<DuplicatedValue<string>> duplicatedUserCodes = noxOperatorProfiles.FindDuplicatedUserCodes();

            // An empty sequence means no clashes and nothing is appended.
            if (duplicatedUserCodes.Any())
            {
                messageSb.Append(string.Format(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_DUPLICATED_USER_CODE.DefaultEscapeSequences(),
                                               string.Format(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_OPERATOR_PROFILE,
                                                             GetNoxOperatorProfileName(NoxOperatorProfileType.Admin)),
                                               string.Format(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_OPERATOR_PROFILE,
                                                             GetNoxOperatorProfileName(NoxOperatorProfileType.Service))));

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxOperatorUserCodesNotDuplicated)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        /// <summary>
        /// Maps a profile type to its localized display name for error messages.
        /// </summary>
        private string GetNoxOperatorProfileName(NoxOperatorProfileType profileType)
        {
            switch (profileType)
            {
                case NoxOperatorProfileType.Admin:
                    return UnilockResources.NOX_OPERATOR_PROFILE_ADMIN;
                case NoxOperatorProfileType.Service:
                    return UnilockResources.NOX_OPERATOR_PROFILE_SERVICE;
                // Only Admin and Service are mapped. Any other type throws
                // ArgumentOutOfRangeException, which is not a DataManipulationException, so Save
                // turns it into a generic Error result instead of a validation message.
                default:
                    throw new ArgumentOutOfRangeException(string.Format("DataExportChannelManipulator::GetNoxOperatorProfileName  Type = {0}",
                                                                        profileType));
            }
        }

        /// <summary>
        /// Lists by object name every person group whose profile id FindMissingProfileIds reports
        /// as missing, then appends the profile-id instruction once.
        /// </summary>
        private void VerifyNoxMissingUserProfileIdsNotMissing(IExportDriverSetupNoxUserProfiles noxUserProfiles,
                                                              StringBuilder messageSb)
        {
            // The list holds object ids (OIDs), not profile numbers; each one is resolved to a
            // name below.
            List<long> missingProfileIds = noxUserProfiles.FindMissingProfileIds();
            if (missingProfileIds.Any())
            {
                foreach (long oid in missingProfileIds)
                {
                    // The object type passed to the data layer is derived from the OID itself with
                    // UniLockOID.GetTypeFromOID, so one call works for any type of object the id
                    // names. The loaded object's ObjectName is what appears in the message.
                    DataLayerWrapped.LoadBaseTypeDomObject(out dbBaseTypeDOM personGroup,
                                                           UniLockOID.GetTypeFromOID(oid), oid);

                    messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_MISSING_PROFILE_ID.DefaultEscapeSequences(), personGroup.ObjectName);
                }

                messageSb.Append(UnilockResources.EXPORT_CHANNEL_INSTRUCTION_NOX_PROFILE_ID.DefaultEscapeSequences());

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxMissingUserProfileIdsNotMissing)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        /// <summary>
        /// Appends one line per duplicated profile id, showing the id and how many times it occurs,
        /// then the profile-id instruction once. For example, id 3 used by two person groups
        /// produces a line formatted with 3 and 2.
        /// </summary>
        private void VerifyNoxUserProfileIdsNotDuplicated(IExportDriverSetupNoxUserProfiles noxUserProfiles,
                                                          StringBuilder messageSb)
        {
            List<DuplicatedValue<uint>> duplicatedProfileIds = noxUserProfiles.FindDuplicatedProfileIds();

            if (duplicatedProfileIds.Any())
            {
                foreach (DuplicatedValue<uint> v in duplicatedProfileIds)
                {
                    messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_DUPLICATED_PROFILE_ID.DefaultEscapeSequences(), v.Value, v.Count);
                }

                messageSb.Append(UnilockResources.EXPORT_CHANNEL_INSTRUCTION_NOX_PROFILE_ID.DefaultEscapeSequences());

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxUserProfileIdsNotDuplicated)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        /// <summary>
        /// Reports person groups whose profile id collides with one of the given operator profile
        /// ids (those of Admin and Service). It reuses the invalid-profile-id message, labelled
        /// with the person group rather than an operator profile.
        /// </summary>
        private void VerifyNoxUserProfileIdsNotIlligal(IExportDriverSetupNoxUserProfiles noxUserProfiles,
                                                       IEnumerable<uint> illigalProfileIds,
                                                       StringBuilder messageSb)
        {
            // The result holds the offending user profile entries themselves, so both the profile
            // id and the OID used to look up the group name are available below.
            List<ExportDriverSetupNoxUserProfile> illigalProfiles = noxUserProfiles.FindIllegalProfileIds(illigalProfileIds);

            if (illigalProfiles.Any())
            {
                foreach (ExportDriverSetupNoxUserProfile p in illigalProfiles)
                {
                    // Each offending entry triggers its own data-layer load to resolve the person
                    // group's display name.
                    DataLayerWrapped.LoadBaseTypeDomObject(out dbBaseTypeDOM personGroup, UniLockOID.GetTypeFromOID(p.OID), p.OID);

                    messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_INVALID_PROFILE_ID.DefaultEscapeSequences(),
                                           p.ProfileId,
                                           string.Format(UnilockResources.EXPORT_CHANNEL_ERROR_NOX_PERSON_GROUP, personGroup.ObjectName));
                }

                // The explanatory text is appended once, after all offending groups are listed.
                messageSb.Append(UnilockResources.EXPORT_CHANNEL_DESCRIPTION_NOX_INVALID_PROFILE_ID.DefaultEscapeSequences());

                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                 PersistenceAction.ValidateExportDriverSetup,
                                                                                 PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                 PersistFactories.MessageInfo.Get(nameof(VerifyNoxUserProfileIdsNotIlligal)),
                                                                                 messageSb.ToString()),
                                                FunctionFailSeverity.Cosmetic);
            }
        }

        /// <summary>
        /// Checks each available SIA customer account in order for a name, an allowed key length
        /// and a hexadecimal key. Setups that do not implement the customer-identification
        /// interface pass unchecked.
        /// </summary>
        private void ValidateExportDriverSetupSia(ExportDriverSetup setup, StringBuilder messageSb)
        {
            if (setup is IExportDriverSetupSiaCustomerIdentification siaCustIdf)
            {
                foreach (ExportDriverSetupSiaAccount account in siaCustIdf.AvailableAccounts)
                {
                    // A missing name is checked first, so the later key messages, which include
                    // account.Name, normally show a non-empty name.
                    if (string.IsNullOrEmpty(account.Name))
                    {
                        //no Customer account name is assigned
                        messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_NAME_REQUIRED.DefaultEscapeSequences(), account.AccountNumber);

                        DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                         PersistenceAction.ValidateExportDriverSetup,
                                                                                         PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                         PersistFactories.MessageInfo.Get(nameof(ValidateExportDriverSetupSia)),
                                                                                         messageSb.ToString()),
                                                        FunctionFailSeverity.Cosmetic);
                    }

                    // The key is treated as hexadecimal text, so each character counts as 4 bits.
                    // For example, a 32-character key gives 128 bits, and it passes only if 128 is
                    // in SupportedEncryptionKeySizes. An empty or null key skips this length
                    // check.
                    if (!string.IsNullOrEmpty(account.EncryptionKey) &&
                        !ExportDriverSetupSiaCustomerIdentification.SupportedEncryptionKeySizes.Contains((uint)(account.EncryptionKey.Length * 4)))
                    {
                        // The message states the supported sizes twice: divided by 4 to give a
                        // number of characters, and as bits, next to the actual character count.
                        messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_ENCRYPTION_KEY_LENGTH.DefaultEscapeSequences(),
                                               account.AccountNumber,
                                               account.Name,
                                               account.EncryptionKey.Length,
                                               string.Join(", ",
                                                           ExportDriverSetupSiaCustomerIdentification.SupportedEncryptionKeySizes.Select(k => k / 4)),
                                               string.Join(", ",
                                                           ExportDriverSetupSiaCustomerIdentification.SupportedEncryptionKeySizes));

                        DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                         PersistenceAction.ValidateExportDriverSetup,
                                                                                         PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                         PersistFactories.MessageInfo.Get(nameof(ValidateExportDriverSetupSia)),
                                                                                         messageSb.ToString()),
                                                        FunctionFailSeverity.Cosmetic);
                    }

                    // This hex-format check runs after the length check and, unlike it, is not
                    // guarded by an emptiness test. What it does with an empty or null key is
                    // decided by HexStringConverter.IsValid.
                    if (!HexStringConverter.IsValid(account.EncryptionKey))
                    {
                        messageSb.AppendFormat(UnilockResources.EXPORT_CHANNEL_ERROR_SIA_ACCOUNT_SETUP_ENCRYPTION_KEY.DefaultEscapeSequences(),
                                               account.AccountNumber,
                                               account.Name);

                        DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error,
                                                                                         PersistenceAction.ValidateExportDriverSetup,
                                                                                         PersistFactories.ObjectInfo.Get(UniLockObjectType.ExportDriverSetup),
                                                                                         PersistFactories.MessageInfo.Get(nameof(ValidateExportDriverSetupSia)),
                                                                                         messageSb.ToString()),
                                                        FunctionFailSeverity.Cosmetic);
                    }
                }
            }
        } 
        #endregion
    }
}
