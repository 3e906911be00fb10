using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.EventChannelManagement;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Person;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonSearchNameSetup;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Besides its own repositories, it uses members of DataManipulatorBase for data access, the
    /// engine, poller objects and messaging. Public methods catch exceptions and report them as
    /// results, while the thin repository pass-throughs let exceptions reach the caller.
    /// </summary>
    public class PersonManipulator : DataManipulatorBase,
                                     IPersonManipulator            
    {
        /// <summary>
        /// Told about every saved person once the save transaction has completed.
        /// </summary>
        private readonly IAreaMonitoringLogic m_AreaMonitoringLogic;
        /// <summary>
        /// Read twice per save, before and after the writes, so that the engine gets both sets of
        /// calculated effective access rights.
        /// </summary>
        private readonly IEffectiveAccessRightsRepository m_EffectiveAccessRightsRepository;
        /// <summary>
        /// Source of direct access rights and of the time-table lookups, and used to store direct
        /// access rights during a save.
        /// </summary>
        private readonly IPersonRepository                             m_PersonRepository;
        /// <summary>
        /// Loads and stores group memberships; Save_Exe also uses it to read the memberships a
        /// person had before the save, for the change log.
        /// </summary>
        private readonly IPersonGroupMembershipManipulator             m_PersonGroupMembershipManipulator;
        /// <summary>
        /// Gives the slot layout that GetSearchNameGenerator turns into a search-name generator.
        /// </summary>
        private readonly IPersonSearchNameSetupRepository              m_SearchNameSetupRepository;

        public PersonManipulator(IBusinessLayerFactory         bizLayerFactory,
                                 IAreaMonitoringLogic          areaMonitoringLogic,
                                 IEffectiveAccessRightsRepository  effectiveAccessRightsRepository,
                                 IPersonRepository             personRepository,
                                 IPersonGroupMembershipManipulator personGroupMembershipManipulator,
                                 IPersonSearchNameSetupRepository  searchNameSetupRepository) :
            base(bizLayerFactory)
        {
            this.m_AreaMonitoringLogic = areaMonitoringLogic
                                         ?? throw new ArgumentNullException(nameof(areaMonitoringLogic));
            this.m_EffectiveAccessRightsRepository = effectiveAccessRightsRepository
                                                     ?? throw new ArgumentNullException(nameof(effectiveAccessRightsRepository));
            this.m_PersonRepository = personRepository;
            this.m_PersonGroupMembershipManipulator = personGroupMembershipManipulator 
                                                       ?? throw new ArgumentNullException(nameof(personGroupMembershipManipulator));
            this.m_SearchNameSetupRepository = searchNameSetupRepository;
        }

        /// <summary>
        /// Raised with the person's OID after a save has committed, and never for a save that
        /// failed or returned early.
        /// </summary>
        public event Action<Int64> PersonChanged;


        #region IPersonManagement Members
        #region Save and Load methods
        /// <summary>
        /// The two flags are passed to the operator-action log, which decides whether the save is
        /// written to the log and shown there. The result is OK only when every validation and
        /// write in Save_Exe has succeeded.
        /// </summary>
        public UniLockDBResult Save(LDPerson person, dbSessionInfo sessionInfo, Boolean saveToLog = true, Boolean showLog = true)
        {
            UniLockDBResult dbResult;
            try
            {
                // Any early return inside Save_Exe leaves its transaction scope uncompleted, so
                // none of the writes made up to that point are kept.
                dbResult = Save_Exe(person, sessionInfo, saveToLog, showLog);
            }
            catch (DataManipulationException ex)
            {
                // A DataManipulationException already carries a finished result, so it is returned
                // as it is and traced only as information.
                dbResult = ex.Result;
                SyvotoTrace.Tracer.TraceInformation("PersonManipulator::Save  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception e)
            {
                // Every other exception becomes UnknownError, reported against this person's base
                // object.
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Save,
                                                                PersistFactories.ObjectInfo.Get(person.GetdbPerson()));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::Save  Exception  {0}", e.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Looks the person up by the given unique field and value, then fills in the base row,
        /// master data, keys, group memberships, direct access rights and validity periods. Each
        /// out value starts out as a new empty object, so a caller gets empty containers and never
        /// null when the person is not found or a step throws.
        /// </summary>
        public UniLockDBResult Load(out dbPerson person, out LDPersonMasterData masterData, out List<dbNoegle> keys,
                                    out List<dbPersonDirectAccessRight> directAccessRights,
                                    out List<PersonGroupMembership> personGroupMembership,
                                    out List<dbGyldighedsPeriode> validityPeriods, PersonUniqueField identificationField,
                                    Object identificationValue)
        {
            person = new dbPerson();
            directAccessRights = new List<dbPersonDirectAccessRight>();
            personGroupMembership = new List<PersonGroupMembership>();
            validityPeriods = new List<dbGyldighedsPeriode>();
            keys = new List<dbNoegle>();
            masterData = new LDPersonMasterData();
            UniLockDBResult _result;
            try
            {
                Int64 personOid;
                // Gives EmptyResultSet when no person matches; that is not IsOk, so nothing more
                // is loaded and the empty out values stay as they are.
                _result = GetPersonOid(out personOid, identificationField, identificationValue);
                if (_result.IsOk)
                {
                    // From here on the loaded object's OID is used for the child lookups.
                    DataLayerWrapped.LoadBaseTypeDomObject(out person, UniLockObjectType.Person, personOid);
                    DataLayerWrapped.LoadMasterDataForPerson(out masterData, person.OID);
                    DataLayerWrapped.LoadKeysForPerson(out keys, person.OID);

                    m_PersonGroupMembershipManipulator.Load(out personGroupMembership, person.OID);
                    // This call's own result is not assigned to _result; only the validity-period
                    // load below decides the returned result.
                    LoadDirectAccessRights(personOid, out directAccessRights);
                    // Empty validity periods pass as IsOkOrEmptyResult inside the helper, so the
                    // method may return an empty-result code even though the person itself was
                    // found.
                    _result = LoadPersonValidityPeriods(out validityPeriods, person.OID);
                }
            }
            catch (DataManipulationException ex)
            {
                // Same conversion as in Save: the exception's own result is handed back.
                _result = ex.Result;
                SyvotoTrace.Tracer.TraceInformation("PersonManipulator::Load  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception e)
            {
                // Reported against the person type in general, because the person being looked up
                // may not have been resolved yet.
                _result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                               PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::Load  Exception  {0}", e.ToString());
            }
            return _result;
        }

        /// <summary>
        /// Loads every person row whose ProgramCreator matches, further narrowed to the given
        /// operator creators when that list has entries.
        /// </summary>
        public UniLockDBResult LoadFromCreator(out List<dbPerson> persons, ProgramCreator programCreator,
                                               List<Int64> operatorCreators)
        {
            // Stays OK unless an exception is thrown, because the data-layer load below returns no
            // result that is checked.
            var result = UniLockDBResult.OK;
            persons = new List<dbPerson>();
            try
            {
                List<dbBaseTypeDOM> dbBaseTypeDOMs;
                // Column names are left unqualified here. When programCreator is NotDefined the
                // where-clause builder returns null, and the null-conditional operator then passes
                // a null string.
                DataLayerWrapped.LoadBaseTypeDomObjects(out dbBaseTypeDOMs, UniLockObjectType.Person, GetLoadFromCreatorWhereClause(programCreator, operatorCreators, false)?.ToString());
                // Base objects that are not dbPerson instances are dropped while they are copied
                // into the output list.
                GetPersonsWithSameCreator(persons, dbBaseTypeDOMs);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceInformation("PersonManipulator::LoadFromCreator  DataManipulationException  {0}", ex.ToString());
            }
            catch (Exception e)
            {
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                              PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::LoadFromCreator  Exception  {0}", e.ToString());
            }
            return result;
        }

        /// <summary>
        /// Finds the person holding the key with the given key code. Both out values start as null
        /// and stay null when the lookup throws.
        /// </summary>
        public UniLockDBResult LoadFromKeycode(out dbPerson person, out dbNoegle key, UInt32 keyCode)
        {
            person = null;
            key = null;
            UniLockDBResult dbResult;
            try
            {
                // No person is excluded here; the exclusion parameter is used only by the
                // duplicate-key check while saving.
                dbResult = LoadPersonFromKeycode(out person, out key, keyCode);
            }
            catch (Exception e)
            {
                // Unlike Save and Load, there is no separate DataManipulationException branch
                // here, so every exception becomes UnknownError.
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                               PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::LoadFromKeycode  Exception  {0}", e.ToString());
            }
            return dbResult;
        }
        #endregion

        /// <summary>
        /// Resets PIN codes for the persons given by OID and then tells the engine, both inside one
        /// transaction scope so that the database change is dropped when any later step throws.
        /// </summary>
        public UniLockDBResult ResetAllPINCodes(Dictionary<Int64, String> persons)
        {
            UniLockDBResult dbResult;
            try
            {
                using (var scope = TransactionScopeFactory.Get())
                {
                    // The database reset comes first; a failure returns before scope.Complete, so
                    // nothing is committed and the engine is never called.
                    dbResult = ModifyPersonsResetPinCodes(persons);
                    if(!dbResult.IsOk) return dbResult;
                    // Without an engine only the database is changed; the scope still completes.
                    if (IsEngineAvailable)
                    {
                        this.Engine.ResetPinCodes(persons);
                    }
                    // Reached only after both the database reset and any engine update have
                    // succeeded.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // Covers exceptions from the reset, the engine and the scope itself; in each case
                // the scope has not been completed.
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Save,
                                                                PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::ResetAllPINCodes  Exception  {0}", e.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Counts how many persons would get a new search name under the current naming setup: all
        /// persons, those needing no change, those that can be renamed and those that cannot, with
        /// the rejected renames as name pairs. The counts stay 0 and the rejected list stays null
        /// when building the generator fails or an exception is thrown.
        /// </summary>
        public UniLockDBResult ValidateRenaming(out Int32 numberTotal, out Int32 numberNoNeed, out Int32 numberPossible,
                                                out Int32 numberNotPossible,
                                                out List<KeyValuePair<String, String>> rejectedRenames)
        {
            numberTotal = 0;
            numberNoNeed = 0;
            numberPossible = 0;
            numberNotPossible = 0;
            rejectedRenames = null;
            UniLockDBResult dbResult;
            try
            {
                UniLock.Common.CommonClassLib.PersonSearchName.IPersonSearchNameGenerator searchNameGenerator;
                // The generator depends on the environment setup and the search-name slot layout;
                // when either cannot be loaded, its failure result is returned unchanged.
                if (!(dbResult = GetSearchNameGenerator(out searchNameGenerator)).IsOk) return dbResult;
                dbResult = DataLayer.ValidateNameRenaming_Persons(out numberTotal, out numberNoNeed, out numberPossible, out numberNotPossible,
                                                                  out rejectedRenames, searchNameGenerator);
            }
            catch (Exception e)
            {
                // Reported as a renaming message rather than against an object type.
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.ValidateRenaming,
                                                                PersistFactories.MessageInfo.Get(
                                                                                                UnilockResources
                                                                                                   .PERSONS_RENAMING));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::ValidateRenaming  Exception  {0}", e.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Public wrapper for the validity-period load; the list starts empty so a caller never
        /// gets null, even after an exception.
        /// </summary>
        public UniLockDBResult LoadValidityPeriods(out List<dbGyldighedsPeriode> validityPeriods, Int64 personOid)
        {
            validityPeriods = new List<dbGyldighedsPeriode>();
            UniLockDBResult dbResult;
            try
            {
                dbResult = LoadPersonValidityPeriods(out validityPeriods, personOid);
            }
            catch (Exception e)
            {
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                               PersistFactories.ObjectInfo.Get(UniLockObjectType.Gyldighedsperiode));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::LoadValidityPeriods  Exception  {0}", e.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Public wrapper for loading a person's master data rows; an empty result passes through
        /// without being rewrapped.
        /// </summary>
        public UniLockDBResult LoadMasterData(out List<dbStamdata> masterData, Int64 personOid)
        {
            masterData = new List<dbStamdata>();
            UniLockDBResult dbResult;
            try
            {
                dbResult = LoadPersonMasterData(out masterData, personOid);
            }
            catch (Exception e)
            {
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                               PersistFactories.ObjectInfo.Get(UniLockObjectType.Stamdata));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::LoadMasterData  Exception  {0}", e.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Loads lightweight person records keyed by OID, carrying the requested master data field,
        /// filtered by creator and, when created is given, by creation date. The dictionary stays
        /// null when an exception is thrown.
        /// </summary>
        public UniLockDBResult LoadLitePersons(out Dictionary<Int64, dbLitePerson> persons,
                                               MasterDataFieldNumber fieldNumber, ProgramCreator programCreator,
                                               List<Int64> operatorCreators, DateTime? created)
        {
            persons = null;
            UniLockDBResult dbResult;
            try
            {
                // The worker builds the combined where clause; see LoadLitePersons_Exe for how the
                // filters are joined.
                dbResult = LoadLitePersons_Exe(out persons, fieldNumber, programCreator, operatorCreators, created);
            }
            catch (Exception e)
            {
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                               PersistFactories.ObjectInfo.Get());
                SyvotoTrace.Tracer.TraceError("PersonManipulator::LoadLitePersons  Exception  {0}", e.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Loads one master data field for all persons, keyed by person OID. The dictionary is null
        /// when an exception is thrown.
        /// </summary>
        public UniLockDBResult LoadMasterDataField(out Dictionary<Int64, String> masterDataField,
                                                   MasterDataFieldNumber fieldNumber)
        {
            masterDataField = null;
            UniLockDBResult dbResult;
            try
            {
                // A null dictionary from the data layer is treated as a failure by the helper,
                // even when the call reports OK.
                dbResult = LoadPersonMasterDataField(out masterDataField, fieldNumber);
            }
            catch (Exception e)
            {
                dbResult = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                               PersistFactories.ObjectInfo.Get(UniLockObjectType.Stamdata));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::GetMasterDataFieldDictionary  Exception  {0}", e.ToString());
            }
            return dbResult;
        }

        /// <summary>
        /// Finds persons whose group access-right validity periods match the operator creator and
        /// exception identification, as the data layer defines the match.
        /// </summary>
        public UniLockDBResult LoadPersonOidsFromGroupAccessRightValidityPeriods(out List<Int64> personOids,
                                                                                 Int64 operatorCreator,
                                                                                 String exceptionIdentification)
        {
            personOids = new List<Int64>();
            UniLockDBResult result;
            try
            {
                result = LoadOidsFromGroupAccessRightValidityPeriods(out personOids, operatorCreator,
                                                                     exceptionIdentification);
            }
            catch (Exception e)
            {
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.UnknownError, PersistenceAction.Load,
                                                              PersistFactories.ObjectInfo.Get());
                SyvotoTrace.Tracer.TraceError("PersonManipulator::LoadPersonOidsFromGroupAccessRightValdityPeriods  Exception  {0}",
                                              e.ToString());
            }
            return result;
        }

        /// <summary>
        /// Builds the person search-name generator from the environment's auto-fill setting and the
        /// stored slot setup. Slots 0 to 3 each pick a master data field; slots 1 to 3 also give
        /// the separator placed before that field. The generator stays null when any load fails.
        /// </summary>
        public UniLockDBResult GetSearchNameGenerator(out UniLock.Common.CommonClassLib.PersonSearchName.IPersonSearchNameGenerator searchNameGenerator)
        {
            searchNameGenerator = null;
            UniLockDBResult result;

            try
            {
                dbIndstillingsOmgivelse Environment;
                // The environment supplies the generation method; a failure here is returned
                // unchanged.
                if (!(result = DataLayerWrapped.LoadEnvironmentSetup(out Environment)).IsOk) return result;

                // The stored setting is cast straight to the enum, so its stored value must match
                // an AutoGenerateSearchname member.
                AutoGenerateSearchname generationMethod = (AutoGenerateSearchname)Environment.AutoUdfyldPersonnavn;

                List<DomPersonMasterFieldSetup> searchNameSetup;
                // Rewrapped so that the failure names the search-name setup instead of a general
                // load error.
                if (!(result = m_SearchNameSetupRepository.Load(out searchNameSetup)).IsOk)
                    return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonSearchNameSetup));

                // Slots with no setup row stay NotDefined, and the separator before them stays
                // empty.
                MasterDataFieldNumber field1Number = MasterDataFieldNumber.NotDefined;
                MasterDataFieldNumber field2Number = MasterDataFieldNumber.NotDefined;
                MasterDataFieldNumber field3Number = MasterDataFieldNumber.NotDefined;
                MasterDataFieldNumber field4Number = MasterDataFieldNumber.NotDefined;
                String separator1 = string.Empty;
                String separator2 = string.Empty;
                String separator3 = string.Empty;
                
                // For example, rows {0: field A} and {1: field B, separator ", "} give field1 = A,
                // field2 = B and separator1 = ", ", while fields 3 and 4 remain NotDefined. If two
                // rows share a slot, the later row wins.
                foreach (DomPersonMasterFieldSetup setup in searchNameSetup)
                {
                    // FieldNumber values outside 0 to 3 match no case and are ignored.
                    switch (setup.FieldNumber)
                    {
                        // The first slot has nothing before it, so its LeadingSeparator is not
                        // read.
                        case 0:
                            field1Number = setup.MasterDataFieldNumber;
                            break;

                        case 1:
                            field2Number = setup.MasterDataFieldNumber;
                            separator1 = setup.LeadingSeparator;
                            break;

                        case 2:
                            field3Number = setup.MasterDataFieldNumber;
                            separator2 = setup.LeadingSeparator;
                            break;

                        case 3:
                            field4Number = setup.MasterDataFieldNumber;
                            separator3 = setup.LeadingSeparator;
                            break;
                    }
                }

                // The factory gets all four fields and three separators in slot order, whatever
                // the generation method is.
                searchNameGenerator = UniLock.Common.CommonClassLib.PersonSearchName.PersonSearchNameGeneratorFactory.GetGenerator(generationMethod, field1Number, field2Number, field3Number, field4Number, separator1, separator2, separator3);
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.UnknownError, PersistenceAction.Load, PersistFactories.ObjectInfo.Get());
                SyvotoTrace.Tracer.TraceError("PersonManipulator::GetSearchNameGenerator  Exception  {0}", ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Repository pass-through with no try/catch, so exceptions reach the caller; Load calls it
        /// inside its own try block.
        /// </summary>
        public UniLockDBResult LoadDirectAccessRights(long personOid,
            out List<dbPersonDirectAccessRight> directAccessRights)
        {
            return this.m_PersonRepository.LoadDirectAccessRights(personOid, out directAccessRights);
        }

        /// <summary>
        /// Loads direct access rights for all persons straight from the repository.
        /// </summary>
        public UniLockDBResult LoadAllDirectAccessRights(out List<dbPersonDirectAccessRight> directAccessRights)
        {
            return this.m_PersonRepository.LoadAllDirectAccessRights(out directAccessRights);
        }

        /// <summary>
        /// Lists persons whose time table is tied to the given control point, as the repository
        /// resolves it.
        /// </summary>
        public UniLockDBResult LoadPersonsWithTimeTableRelatedToControlPoint(Int64 controlPointOid, Int64 timeTableOid, out List<dbTimetableRelatedObjects> relatedPersons)
        {
            return this.m_PersonRepository.LoadPersonsWithTimeTableRelatedToControlPoint(controlPointOid, timeTableOid, out relatedPersons);
        }

        /// <summary>
        /// Lists persons that use the given time table.
        /// </summary>
        public UniLockDBResult LoadPersonsUsingTimeTable(Int64 timeTableOid, out dbOIDDictionary persons)
        {
            return this.m_PersonRepository.LoadPersonsUsingTimeTable(timeTableOid, out persons);
        }

        /// <summary>
        /// Checks which of the given keys have key codes already used elsewhere; usedKeyCodes is
        /// filled by the data layer and starts empty. The key objects passed in are changed in
        /// place when their code has to be calculated.
        /// </summary>
        public UniLockDBResult CheckKeysForUsage(Int64 personOid, List<dbNoegle> keys, out Dictionary<Int32, Int64> usedKeyCodes)
        {
            usedKeyCodes = new Dictionary<Int32, Int64>();
            UniLockDBResult result;
            try
            {
                dbIndstillingsOmgivelse Environment;
                // Needed for the setting that decides whether all digits take part in the key-code
                // calculation.
                if (!(result = DataLayerWrapped.LoadEnvironmentSetup(out Environment)).IsOk) return result;
                foreach (dbNoegle key in keys)
                {
                    // Only active keys without a code get one calculated, so the usage check
                    // compares real codes. Inactive keys, and keys that already have a code, are
                    // left as they are.
                    if (key.Aktiv && key.NoegleKode == 0)
                    {
                        // The key data is normalised first, so the code is calculated from the
                        // same data that would be stored.
                        key.NoegleData = UniLock.Common.CommonClassLib.ULKeyCodeConversion.GetValidKeyData(key.NoegleType, key.NoegleData);
                        key.NoegleKode = UniLock.Common.CommonClassLib.ULKeyCodeConversion.CalculateKeyCode(key.NoegleType, key.NoegleData, Environment.BrugAlleCifreTilBeregningAfNoeglekode);
                    }
                }
                // The personOid is passed along so the data layer can tell this person's own keys
                // from other owners' keys.
                result = DataLayer.CheckKeysForUsage(personOid, keys, out usedKeyCodes);
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.UnknownError, PersistenceAction.ValidateRenaming,
                                                              PersistFactories.ObjectInfo.Get(UniLockObjectType.Noegle));
                SyvotoTrace.Tracer.TraceError("PersonManipulator::CheckKeysForUsage  Exception  {0}", ex.ToString());
            }
            return result;
        }
        #endregion




        #region Save
        /// <summary>
        /// Performs the actual save inside one transaction scope. Steps run in this order: read the
        /// old effective rights, store the base row, capture the pre-save state for logging,
        /// replace master data, keys, memberships, direct rights and validity periods, log, then
        /// update the engine. The first failing step returns its result before scope.Complete, so
        /// no partial save is kept. Notifications are sent only after the scope has been left
        /// normally.
        /// </summary>
        private UniLockDBResult Save_Exe(LDPerson person, dbSessionInfo sessionInfo, Boolean saveToLog, Boolean showLog)
        {
            UniLockDBResult result;

            // The same db object is saved and then read back for its OID and for area monitoring,
            // so it must be the instance that SavePerson stores.
            dbPerson originalPersondbPerson = person.GetdbPerson();
            Boolean isNew;
            using (var scope = TransactionScopeFactory.Get())
            {
                // Get effective access rights at the point when the save is inititated
                // the effective acess rights will then be compared to the new/calculated effective
                // access rights in order to determine any changes
                List<dbEffektivAdgangsRettighed> oldEffectiveAccessRights;
                this.m_EffectiveAccessRightsRepository.LoadCalculatedAccessRightsForPerson(person.OID, out oldEffectiveAccessRights, false);

                // Decides the log number, whether the pre-save memberships are loaded, and whether
                // listeners hear Added or Changed.
                isNew = originalPersondbPerson.IsNewObject();

                if (isNew)
                {
                    // A new person keeps a GUID the caller already set; otherwise both the live
                    // object and the db object get the same new GUID, so the stored row and later
                    // notifications agree.
                    if (person.Guid == Guid.Empty)
                    {
                        person.Guid = originalPersondbPerson.Guid = Guid.NewGuid();
                    }
                }

                dbIndstillingsOmgivelse environment;
                // Checks name uniqueness and the PIN, loads the environment and stores the base
                // row; the environment is reused for master data and key codes below.
                if (!(result = this.SavePerson(out environment, originalPersondbPerson)).IsOk) return result;

                LDPerson originalPerson;
                // Looked up with the OID from before the save; for a new person the poller may
                // hold no entry, and whatever FindPerson leaves in the out value is passed on to
                // the log as the previous state.
                this.GetOriginalPerson(person.OID, out originalPerson); // Get original person from polling

                // Copies the stored row's OID onto the live person, so that every child record
                // written below is linked to the saved person.
                person.OID = originalPersondbPerson.OID;

                var originalGroupAccessRights = new List<PersonGroupMembership>();
                var originalDirectAccessRights = new List<dbPersonDirectAccessRight>();
                // A new person has no stored memberships or direct rights, so the old lists stay
                // empty and every current entry is logged as added.
                if (!isNew)
                {
                    this.m_PersonGroupMembershipManipulator.Load(out originalGroupAccessRights, person.OID);
                    this.DataLayerWrapped.LoadPersonDirectAccessRights(out originalDirectAccessRights, person.OID);
                }

                // Snapshots of the caller's memberships and direct rights, taken before the save
                // helpers number them and set their person OID.
                var updatedGroupAccessRights = person.PersonGroupMemberships.Values.ToList();
                var updatedDirectAccessRights = person.DirectAccessRights.ToList();

                // Converted to database rows here; the helper then sets the person OID, doubles
                // quotes and shortens picture paths.
                var masterData = person.StamData.ToDatabaseObjects().ToList();
                if (!(result = this.SavePersonMasterData(masterData, person.OID, environment)).IsOk) return result;

                // Keys need the environment setting for the key-code calculation; duplicate or
                // foreign key codes stop the save at this point.
                if (!(result = this.SavePersonKeys(person, person.OID, environment.BrugAlleCifreTilBeregningAfNoeglekode)).IsOk) return result;

                if (!(result = this.SavePersonGroupMembership(updatedGroupAccessRights, person.OID)).IsOk) return result;

                if (!(result = this.SavePersonDirectAccessRights(updatedDirectAccessRights, person.OID)).IsOk) return result;

                // Validity periods come last among the child records; all of them are deleted and
                // written again for this person.
                if (!(result = this.SavePersonValidityPeriods(person.ValidityPeriods, person.OID)).IsOk) return result;

                // New persons are logged as created, and existing ones as a table modification.
                var dbOperatorAction = new dbOperatorAction(isNew ? PollingLogNumber.OperatorOpretterPerson : PollingLogNumber.OperatorModificereTabel,
                                                                person.OID, person.Name, person.Guid);

                // Receives both the cloned pre-save person and the updated one, so the log can
                // show what changed.
                this.DataManipulation.OperatorActionInternal.SaveLogInternal(dbOperatorAction, originalPerson, person,
                                                                             sessionInfo, saveToLog, showLog);

                // Writes one activity-log entry for each added or removed group membership and
                // direct access right.
                this.LogChangedAccessRights(person, originalGroupAccessRights, updatedGroupAccessRights,
                                            originalDirectAccessRights, updatedDirectAccessRights, sessionInfo);

                List<dbEffektivAdgangsRettighed> newEffectiveAccessRights;
                // Read after all writes in the same transaction, so it reflects the new
                // memberships, direct rights and validity periods.
                this.m_EffectiveAccessRightsRepository.LoadCalculatedAccessRightsForPerson(person.OID, out newEffectiveAccessRights, false);

                // With no engine, the database is still saved and committed, but nothing is pushed
                // to the engine.
                if (this.IsEngineAvailable)
                {
                    // The engine gets the old and the new effective rights to work out which
                    // access changes to apply.
                    this.Engine.UpdatePerson(person.GetdbPerson(), person.KeyList.ToList(), person.ValidityPeriods,
                                             oldEffectiveAccessRights, newEffectiveAccessRights, person.StamData,
                                             person.PersonGroupMemberships.Values.ToList(),
                                             person.DirectAccessRights.ToList());
                    PollerMessageHandler.CompleteAllMessages();
                    this.Engine.QueueCalculateUsedTimeTablesForControlPoints();
                }

                // Commits every write above; without it, leaving the using block discards them.
                scope.Complete();
            }

            // Copied to a local first so that a subscriber removed at the same moment cannot cause
            // a null invoke.
            var handler = this.PersonChanged;
            handler?.Invoke(person.OID);

            // Given the saved db object, which by now carries the stored OID and GUID.
            this.m_AreaMonitoringLogic.UpdatePerson(originalPersondbPerson);
            SubscriptionEngine.SetupUpdated(person.Guid, person.OID, isNew ? ObjectChangedEvent.Added : ObjectChangedEvent.Changed);

            this.ServerToClientMessageHandler.SendObjectChangedMessage(person.OID,
                                                                       isNew
                                                                           ? ObjectChangedEvent.Added
                                                                           : ObjectChangedEvent.Changed);
            // Reached only when every step succeeded; failures returned earlier with their own
            // result.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Compares the old and new memberships by group OID and the old and new direct rights by
        /// control point OID, then writes one log entry per added or removed item in a single
        /// batch. An entry present in both sets is not logged, even if its details changed.
        /// </summary>
        private void LogChangedAccessRights(LDPerson person, IEnumerable<PersonGroupMembership> oldGroupAccessRights,
                                            IEnumerable<PersonGroupMembership> newGroupAccessRights,
                                            IEnumerable<dbPersonDirectAccessRight> oldDirectAccessRights, 
                                            IEnumerable<dbPersonDirectAccessRight> newDirectAccessRights, 
                                            dbSessionInfo sessionInfo)
        {
            List<dbLogEntry> logEntries = new List<dbLogEntry>();

            // ToDictionary throws on a duplicate key, so each group may appear only once per list;
            // Save's catch then turns the exception into a result.
            var oldGroupAccess = oldGroupAccessRights.ToDictionary(x => x.GroupOid);
            var newGroupAccess = newGroupAccessRights.ToDictionary(x => x.GroupOid);

            // For example, old control points {5, 7} and new {7, 9} log 5 as removed and 9 as
            // added.
            var oldDirectAccess = oldDirectAccessRights.ToDictionary(x => x.ControlPointOid);
            var newDirectAccess = newDirectAccessRights.ToDictionary(x => x.ControlPointOid);

            // These queries are lazy and run only in the foreach loops below, after both
            // dictionaries are complete.
            IEnumerable<KeyValuePair<long, PersonGroupMembership>> removedGroupAccessRights =
                oldGroupAccess.Where(x => !newGroupAccess.Keys.Contains(x.Key));

            IEnumerable<KeyValuePair<long, PersonGroupMembership>> addedGroupAccessRights =
                newGroupAccess.Where(x => !oldGroupAccess.Keys.Contains(x.Key));

            IEnumerable<KeyValuePair<long, dbPersonDirectAccessRight>> removedDirectAccessRights =
                oldDirectAccess.Where(x => !newDirectAccess.Keys.Contains(x.Key));

            IEnumerable<KeyValuePair<long, dbPersonDirectAccessRight>> addedDirectAccessRights =
                newDirectAccess.Where(x => !oldDirectAccess.Keys.Contains(x.Key));

            foreach (var kvp in removedGroupAccessRights)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.OperatorFjernetPersonshovedAdgangTilGruppen, sessionInfo);
                logEntry.AddPersonGroup( kvp.Value );
                logEntry.AddPerson(person);
                logEntries.Add(logEntry);
            }

            foreach (var kvp in addedGroupAccessRights)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.OperatorTildeltPersonshovedAdgangTilGruppen, sessionInfo);
                logEntry.AddPersonGroup(kvp.Value);
                logEntry.AddPerson(person);
                logEntries.Add(logEntry);
            }

            // Direct-right entries always carry the control point OID, and get its name and object
            // only when the poller knows the control point.
            foreach (var kvp in removedDirectAccessRights)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.OperatorFjernetPersonsDirekteAdgangTilAfbryder, sessionInfo) {ControlPointOid = kvp.Value.ControlPointOid};
                LDControlPoint controlPoint;
                // When the control point is not found, the entry keeps just the OID and the
                // person.
                if (PollerObjectsFinder.GetControlUnit(kvp.Key, out controlPoint))
                {
                    logEntry.ControlPointName = controlPoint.Name;
                    logEntry.AddControlPoint(controlPoint);
                }
                logEntry.AddPerson(person);
                logEntries.Add(logEntry);
            }

            foreach (var kvp in addedDirectAccessRights)
            {
                var logEntry = new dbLogEntry(PollingLogNumber.OperatorTildeltPersonsDirekteAdgangTilAfbryder, sessionInfo) { ControlPointOid = kvp.Value.ControlPointOid };
                LDControlPoint controlPoint;
                if (PollerObjectsFinder.GetControlUnit(kvp.Key, out controlPoint))
                {
                    logEntry.ControlPointName = controlPoint.Name;
                    logEntry.AddControlPoint(controlPoint);
                }
                logEntry.AddPerson(person);
                logEntries.Add(logEntry);
            }

            // All entries are handed over in one call; with no changes the list is empty.
            ActivityLogHandler.AddLogs(logEntries);
        }

        /// <summary>
        /// Validates and stores the base person row. The order matters: name uniqueness first, then
        /// the PIN range, then the environment load, because the PIN uniqueness check depends on an
        /// environment setting. On success the environment is passed back for later steps; it
        /// remains null when the name or the PIN range check fails.
        /// </summary>
        private UniLockDBResult SavePerson(out dbIndstillingsOmgivelse environment, dbPerson person)
        {
            environment = null;
            UniLockDBResult dbResult;

            // The own OID is passed so that the person does not clash with its own stored name.
            if (!(dbResult = this.DataLayer.DOMObjectUnique_Name(person.OID, person.ObjectName, UniLockObjectType.Person, null)).IsOk)
            {
                return PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Save,
                                                            PersistFactories.ObjectInfo.Get(UniLockObjectType.Person,
                                                                                            person.ObjectName));
            }

            // The range check runs before any environment load, so an out-of-range PIN never
            // touches the database.
            if (!(dbResult = this.ValidatePinCode(person.PINKode)).IsOk) return dbResult;

            if (!(dbResult = this.DataLayerWrapped.LoadEnvironmentSetup(out environment)).IsOk) return dbResult;

            // Uniqueness is checked only when the environment demands unique PIN codes.
            if (!(dbResult = this.ValidatePinCodeUnique(person.OID, person.PINKode, environment.UniquePinCodes)).IsOk) return dbResult;

            // Stores the row; the caller then reads the resulting OID from this same object.
            this.DataLayerWrapped.SaveBaseTypeDomObjectAndValidateOid(person, UniLockObjectType.Person, person.OID);

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Fetches the live poller copy of the person and clones it, so the log compares against
        /// its own snapshot and not an object that may change later.
        /// </summary>
        private void GetOriginalPerson(Int64 personOid, out LDPerson originalPerson)
        {
            if (PollerObjects.FindPerson(personOid, out originalPerson))
            {
                originalPerson = (LDPerson)originalPerson.Clone();
            }
        }

        /// <summary>
        /// Accepts PINs from 0 to 65535 inclusive; -1 or 65536 fails with a warning, and both
        /// limits are passed on for the message.
        /// </summary>
        private UniLockDBResult ValidatePinCode(int pinCode)
        {
            if (pinCode < 0 || pinCode > 65535)
            {
                return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.PINCodeOutOfScope, PersistenceAction.Save,
                                                            PersistFactories.ObjectInfo.Get(UniLockObjectType.Person),
                                                            FunctionFailSeverity.Warning, 0, 65535);
            }
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Loads every person with the same PIN and fails when any of them has another OID. PIN 0
        /// is never checked, so any number of persons may share it.
        /// </summary>
        private UniLockDBResult ValidatePinCodeUnique(Int64 personOid, int pinCode, bool useUniquePinCodes)
        {
            if (useUniquePinCodes && pinCode > 0)
            {
                // Column name and value are built into a condition; its string form becomes the
                // where clause.
                ISqlCondition wc = SqlCompareCondition.Equals("PINKode", pinCode);

                List<dbPerson> persons;
                this.DataLayerWrapped.LoadBaseTypeDomObjects(out persons, UniLockObjectType.Person, wc.ToString());
                foreach (dbPerson person in persons)
                {
                    // The person's own stored row has the same OID and does not count as a clash.
                    if (person.OID != personOid)
                    {
                        return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.PINCodeNotUnique, PersistenceAction.Save,
                                                                    PersistFactories.ObjectInfo.Get(
                                                                                                   UniLockObjectType
                                                                                                      .Person));
                    }
                }
            }
            return UniLockDBResult.OK;
        }
        #endregion



        #region Load
        /// <summary>
        /// Turns the identifying field and value into a person OID. PersonId with an Int64 value is
        /// taken directly, Guid with a Guid value is looked up by GUID, and every other combination
        /// goes to the field lookup. Failures other than empty are rewrapped; an OK result with OID
        /// 0 becomes EmptyResultSet, so callers can test IsOk alone.
        /// </summary>
        private UniLockDBResult GetPersonOid(out Int64 personOid, PersonUniqueField identificationField, Object identificationValue)
        {
            var result = UniLockDBResult.OK;

            // The value must be boxed as Int64; for example, an Int32 PersonId value skips this
            // branch and falls through to the field lookup.
            if (identificationField == PersonUniqueField.PersonId && identificationValue is Int64)
            {
                personOid = Convert.ToUInt32(identificationValue);
            }
            else if (identificationField == PersonUniqueField.Guid && identificationValue is Guid)
            {
                var guid = (Guid)identificationValue;
                result = this.DataLayer.GetDomOIDFromGuid(guid, UniLockObjectType.Person, out personOid);
            }
            else
            {
                result = this.DataLayer.LoadPersonOIDFromField(out personOid, identificationField, identificationValue);
            }

            // An empty result is kept as it is, so "not found" is not reported as an error.
            if (!result.IsOkOrEmptyResult)
            {
                result = PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
            }

            // Covers a lookup that reports OK but finds no row, as well as an explicit PersonId of
            // 0.
            if (result.IsOk && personOid == 0)
            {
                result = UniLockDBResult.EmptyResultSet;
            }

            return result;
        }

        /// <summary>
        /// Builds "ProgramCreator = value", adding "AND OperatorCreator IN (...)" when operator
        /// creators are given. Returns null for NotDefined, which leaves callers with no creator
        /// filter to apply. includeTableName qualifies the columns with the person table name.
        /// </summary>
        private static ISqlLogicCondition GetLoadFromCreatorWhereClause(ProgramCreator programCreator,
                                                                        List<Int64> operatorCreators,
                                                                        bool includeTableName)
        {
            if (programCreator == ProgramCreator.NotDefined) return null;
            var tableName = includeTableName ? UTDatabase.TableNameFromType(UniLockObjectType.Person) : String.Empty;
            var whereClause = new SqlLogicCondition(SqlCompareCondition.Equals(tableName, "ProgramCreator", (Int64)programCreator));
            // A null or empty list adds no operator condition; it does not mean that no operators
            // match.
            if (operatorCreators != null && operatorCreators.Any())
            {
                whereClause.Append(SqlLogicOperator.And,
                                   SqlCompareCondition.In(tableName, "OperatorCreator", operatorCreators));
            }
            return whereClause;
        }

        /// <summary>
        /// Matches persons created at or after the given moment, compared against the "Oprettet"
        /// column.
        /// </summary>
        private static ISqlLogicCondition GetLoadFromCreatedDateWhereClause(DateTime created, bool includeTableName)
        {
            var tableName = includeTableName ? UTDatabase.TableNameFromType(UniLockObjectType.Person) : String.Empty;
            return new SqlLogicCondition(SqlCompareCondition.GreaterOrEquals(tableName, "Oprettet", created));
        }

        /// <summary>
        /// Copies only the dbPerson instances from the loaded base objects into the given list,
        /// which is appended to and not cleared.
        /// </summary>
        private static void GetPersonsWithSameCreator(List<dbPerson> persons, List<dbBaseTypeDOM> personsWithSameCreator)
        {
            persons.AddRange(personsWithSameCreator.OfType<dbPerson>().Select(p => p));
        }

        /// <summary>
        /// Finds the person holding a key with the given code. excludePersonOid lets the save path
        /// skip the person being saved. An empty result passes through; other failures are
        /// rewrapped as a person load.
        /// </summary>
        private UniLockDBResult LoadPersonFromKeycode(out dbPerson person, out dbNoegle key, UInt32 keyCode, Int64? excludePersonOid = null)
        {
            var result = this.DataLayer.LoadPersonForKeycode(out person, out key, keyCode, excludePersonOid);
            if (!result.IsOkOrEmptyResult)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
            }
            return result;
        }

        /// <summary>
        /// Rewraps failures other than an empty result as a person load; an empty match list is a
        /// normal outcome.
        /// </summary>
        private UniLockDBResult LoadOidsFromGroupAccessRightValidityPeriods(out List<Int64> personOids,
                                                                            Int64 operatorCreator,
                                                                            String exceptionIdentification)
        {
            var result = this.DataLayer.LoadPersonOidsFromGroupAccessRightValdityPeriods(out personOids, operatorCreator,
                                                                                         exceptionIdentification);
            if (!result.IsOkOrEmptyResult)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load,
                                                            PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
            }
            return result;
        }

        /// <summary>
        /// Any failure is rewrapped as a person save, because resetting PINs writes person rows.
        /// </summary>
        private UniLockDBResult ModifyPersonsResetPinCodes(Dictionary<Int64, String> persons)
        {
            var result = this.DataLayer.ResetAllPINCodes(persons);
            if (!result.IsOk)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save,
                                                            PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
            }
            return result;
        }

        /// <summary>
        /// Combines the creator clause and the created-date clause with AND, using table-qualified
        /// columns. For example, a defined creator, operators {3, 4} and a created date give
        /// ProgramCreator = x AND OperatorCreator IN (3, 4) AND Oprettet &gt;= date. With no
        /// creator and no date, a null clause is passed to the data layer.
        /// </summary>
        private UniLockDBResult LoadLitePersons_Exe(out Dictionary<Int64, dbLitePerson> persons, MasterDataFieldNumber fieldNumber, ProgramCreator programCreator, List<Int64> operatorCreators, DateTime? created)
        {
            ISqlLogicCondition whereClause = GetLoadFromCreatorWhereClause(programCreator, operatorCreators, true);
            if (created != null)
            {
                ISqlLogicCondition createdClause = GetLoadFromCreatedDateWhereClause(created.Value, true);
                // The creator clause is null for NotDefined, and then the date clause stands
                // alone.
                if (whereClause == null)
                    whereClause = createdClause;
                else
                    whereClause.Append(SqlLogicOperator.And, createdClause);
            }
            UniLockDBResult result = this.DataLayer.LoadLitePersons(out persons, fieldNumber, whereClause);
            if (!result.IsOkOrEmptyResult)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person));
            }
            return result;
        }

        /// <summary>
        /// Fills the person OID and cleans the text of every master data row, then replaces the
        /// person's stored master data with these rows.
        /// </summary>
        private UniLockDBResult SavePersonMasterData(List<dbStamdata> masterData, Int64 personOid, dbIndstillingsOmgivelse environment)
        {
            PrepareMasterData(masterData, personOid, environment);
            return SaveMasterData(masterData, personOid);
        }

        /// <summary>
        /// Sets the owner and doubles single quotes, for example O'Brien becomes O''Brien. For
        /// picture fields, a leading copy of the environment's picture path is removed without
        /// regard to case, and RemoveLeadingBackslash is then applied. For example, path C:\Pics
        /// and text c:\pics\anna.jpg leave \anna.jpg before that call.
        /// </summary>
        private static void PrepareMasterData(IEnumerable<dbStamdata> masterData, Int64 personOid, dbIndstillingsOmgivelse environment)
        {
            foreach (var md in masterData)
            {
                md.Person_OID = personOid;
                md.FieldText = md.FieldText.Replace("'", "''");
                // Without an environment the picture path is kept unchanged.
                if (md.FieldNumber == MasterDataFieldNumber.PersonPictures && environment != null)
                {
                    String text = md.FieldText.ToLower();
                    String picturePath = environment.PersonPicturePath.ToLower();
                    // Case is ignored only for the comparison; the removal works on the original
                    // text by length.
                    if (text.StartsWith(picturePath))
                    {
                        md.FieldText = md.FieldText.Remove(0, picturePath.Length);
                    }
                    String t = md.FieldText;
                    UniLock.Common.CommonClassLib.UniLockFormatUtils.RemoveLeadingBackslash(ref t);
                    md.FieldText = t;
                }
            }
        }

        private UniLockDBResult SaveMasterData(List<dbStamdata> masterData, Int64 personOid)
        {
            UniLockDBResult dbResult = DataLayer.SaveStamdata(personOid, masterData);

            if (!dbResult.IsOk)
            {
                return PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.Stamdata));
            }

            return dbResult;
        }

        /// <summary>
        /// Loads one master data field for all persons. A failed load or a null dictionary is
        /// rewrapped with the data layer's result code; unlike the other loads, an empty result is
        /// not let through here.
        /// </summary>
        private UniLockDBResult LoadPersonMasterDataField(out Dictionary<Int64, String> masterDataField, MasterDataFieldNumber fieldNumber)
        {
            var result = DataLayer.LoadMasterDataField(out masterDataField, fieldNumber);
            if (!result.IsOk || masterDataField == null)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Stamdata));
            }
            return result;
        }
        #endregion



        #region Keys
        /// <summary>
        /// Replaces all stored keys of the person. Codes are calculated and checked for duplicates
        /// within the person and against other owners, every stored key for this owner is deleted,
        /// and the remaining list is written. Default keys 0 and 1 are added when the person has
        /// none.
        /// </summary>
        private UniLockDBResult SavePersonKeys(LDPerson person, Int64 personOid, bool useAllDigitsForKeyCodeCalculation)
        {
            // A separate list from the one PrepareKeys reads; both contain the same key objects,
            // so changes PrepareKeys makes show up in it.
            var keys = person.KeyList.ToList();
            // Default keys added here go into this local list only, so PrepareKeys, which reads
            // person.KeyList again, never sees them.
            CreateDefaultKeysOnEmpty(keys);

            UniLockDBResult result;

            dbNoegle personKeyWithSameKeycode;
            // Fails at once on a duplicate active code within this person; a clash with another
            // person is only recorded here and judged below.
            if (!(result = PrepareKeys(out personKeyWithSameKeycode, person, personOid, useAllDigitsForKeyCodeCalculation)).IsOk) return result;

            // Runs after PrepareKeys so that keys whose data was cleared there, and which have no
            // text, are dropped. A key with empty data but some text is kept, inactive and with
            // code 0.
            RemoveUnusedKeys(ref keys);

            // Fails when the clashing key belongs to another owner.
            if (!(result = this.ValidateKeycodeUnique(personKeyWithSameKeycode, personOid)).IsOk) return result;

            // Deletes every stored key of this person, so the list below becomes the complete key
            // set; inside the save transaction, a later failure undoes the delete.
            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.Noegle, "NoegleEjer_OID", personOid);

            this.DataLayerWrapped.SaveBaseTypeDomObjects(keys, UniLockObjectType.Noegle, false);

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// When the list has no entries, adds two blank keys numbered 0 and 1 to it, so the
        /// caller's list gains them.
        /// </summary>
        private static void CreateDefaultKeysOnEmpty(List<dbNoegle> keys)
        {
            if (keys == null)
            {
                keys = new List<dbNoegle>();
            }
            if (keys.Count < 1)
            {
                keys.Add(new dbNoegle { NoegleNummer = 0 });
                keys.Add(new dbNoegle { NoegleNummer = 1 });
            }
        }

        /// <summary>
        /// Normalises each of the person's keys: row OID cleared, owner set, data made valid and
        /// the code calculated, with empty data giving code 0. A key with code 0 is made inactive.
        /// Active codes must be unique within the person, and the first active key of another
        /// person with the same code is passed back for ValidateKeycodeUnique.
        /// </summary>
        private UniLockDBResult PrepareKeys(out dbNoegle personKeyWithSameKeycode, LDPerson person, Int64 personOid, Boolean useAllDigitsForKeyCodeCalculation)
        {
            var keys = person.KeyList.ToList();
            personKeyWithSameKeycode = null;

            // Holds the codes of active keys seen so far; inactive keys never enter it, so they
            // may repeat codes.
            var distinctKeyCodes = new HashSet<long>();
            foreach (dbNoegle key in keys)
            {
                // All stored keys of the person are deleted before the list is written again, so
                // no key carries over its old row OID.
                key.OID = 0;
                key.NoegleEjer_OID = personOid;
                key.NoegleData = UniLock.Common.CommonClassLib.ULKeyCodeConversion.GetValidKeyData(key);
                // Invalid or empty data becomes an empty string with code 0, and the key is then
                // made inactive below.
                if (!String.IsNullOrEmpty(key.NoegleData))
                {
                    key.NoegleKode = UniLock.Common.CommonClassLib.ULKeyCodeConversion.CalculateKeyCode(key, useAllDigitsForKeyCodeCalculation);
                }
                else
                {
                    key.NoegleData = String.Empty;
                    key.NoegleKode = 0;
                }

                if(key.NoegleKode == 0)
                {
                    key.Aktiv = false;
                }

                if (key.Aktiv)
                {
                    // For example, two active keys that both calculate to the same code make the
                    // second one fail the save as SemiFatal.
                    if (distinctKeyCodes.Contains(key.NoegleKode))
                    {
                        return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.UniquePersonKeyDuplicateFound, PersistenceAction.Save, 
                            PersistFactories.ObjectInfo.Get(UniLockObjectType.Person, person.Name), FunctionFailSeverity.SemiFatal);
                    }
                    distinctKeyCodes.Add(key.NoegleKode);

                    dbPerson personTemp;
                    dbNoegle keyTemp;
                    // Searches the other persons' keys for the same code; this person's own stored
                    // keys are excluded.
                    if (LoadPersonFromKeycode(out personTemp, out keyTemp, (uint)key.NoegleKode, personOid).IsOk)
                    {
                        // An inactive key elsewhere with the same code does not block this one.
                        if (keyTemp.Aktiv)
                        {
                            personKeyWithSameKeycode = keyTemp;
                            // Stops at the first clash, so only one foreign key is reported, and
                            // the remaining keys are not normalised by this loop.
                            break;
                        }
                    }
                }
            }

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Keeps keys that have either data or text, and points the caller's variable at the
        /// filtered list.
        /// </summary>
        private static void RemoveUnusedKeys(ref List<dbNoegle> keys)
        {
            var usedKeys = keys.Where(key => !String.IsNullOrEmpty(key.NoegleData) || !String.IsNullOrEmpty(key.NoegleTekst)).ToList();
            keys = usedKeys;
        }

        /// <summary>
        /// Fails when a key with the same code belongs to another owner. A null key, an owner of 0
        /// or the person's own OID all pass. The code appears in the message as eight hex digits.
        /// </summary>
        private UniLockDBResult ValidateKeycodeUnique(dbNoegle personKeyWithSameKeycode, Int64 personOid)
        {
            if (personKeyWithSameKeycode != null)
            {
                // For example, code 3054 is formatted as "00000BEE".
                var keycode = String.Format("{0:X8}", personKeyWithSameKeycode.NoegleKode);
                if (personKeyWithSameKeycode.NoegleEjer_OID != 0 && personKeyWithSameKeycode.NoegleEjer_OID != personOid)
                {
                    return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.KeycodeNotUnique, PersistenceAction.Save,
                                                                PersistFactories.ObjectInfo.Get(UniLockObjectType.Person),
                                                                FunctionFailSeverity.Warning, keycode);
                }

            }
            return UniLockDBResult.OK;
        }
        #endregion



        #region GroupMembership
        /// <summary>
        /// Validates the memberships, numbers them in list order, and has the membership
        /// manipulator store them as this person's complete set.
        /// </summary>
        private UniLockDBResult SavePersonGroupMembership(List<PersonGroupMembership> personGroupMembership, Int64 personOid)
        {
            UniLockDBResult result;
            if (!(result = this.ValidateGroupMembership(personGroupMembership)).IsOk) return result;

            // Numbering happens after validation, so a rejected list has not been changed.
            PrepareGroupMembership(personGroupMembership);

            return this.m_PersonGroupMembershipManipulator.SaveGroupMembershipsForPerson(personGroupMembership,
                                                                                         personOid);
        }

        /// <summary>
        /// Sets priorities from list order: the first membership gets 0, the next 1, and so on.
        /// Exceptions are numbered again from 0 within each membership, so list order decides
        /// precedence.
        /// </summary>
        private static void PrepareGroupMembership(List<PersonGroupMembership> groupAccessRights)
        {
            var priority = 0;
            foreach (var groupAccess in groupAccessRights)
            {
                groupAccess.Priority = priority++;
                UInt32 exceptionPriority = 0;
                foreach (var exception in groupAccess.ExceptionContainer.Elements)
                {
                    exception.Priority = exceptionPriority++;
                }
            }
        }

        /// <summary>
        /// Rejects a membership with more than 50 exception periods, reporting the first such
        /// group; 50 is allowed, 51 fails. It then rejects any exception period whose begin is not
        /// before its end, so a zero-length period fails too.
        /// </summary>
        private UniLockDBResult ValidateGroupMembership(List<PersonGroupMembership> groupAccessRights)
        {
            // The variable holds the offending group membership, whose type and name appear in the
            // message.
            var persons = groupAccessRights.FirstOrDefault(g => g.ExceptionContainer.Elements.Count > 50);
            if (persons != null)
            {
                return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.TooManyExceptionsInGroupException, PersistenceAction.Save,
                                                                new List<IPersistenceObjectInfo>
                                                                {
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType.Person),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        persons.ObjectType, persons.GroupName),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        persons.ObjectType),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType
                                                                            .Gyldighedsperiode, GrammarNouns.Plural)
                                                                },
                                                                FunctionFailSeverity.Warning,
                                                                50);
            }
            foreach (var entry in groupAccessRights)
            {
                if (entry.ExceptionContainer.Elements.Any(p => p.PeriodBegin >= p.PeriodEnd ))
                {
                    return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ExceptionPeriodFaulty, PersistenceAction.Save,
                                                                new List<IPersistenceObjectInfo>
                                                                {
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType.Person),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        entry.ObjectType, entry.GroupName),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType
                                                                            .Undtagelsesperiode,
                                                                        GrammarNouns.Plural),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType
                                                                            .Undtagelsesperiode)
                                                                },
                                                                FunctionFailSeverity.Warning);
                }
            }

            return UniLockDBResult.OK;
        }
        #endregion

        #region Direct access rights
        /// <summary>
        /// Links each direct access right to the person, then has the repository store the list for
        /// that person.
        /// </summary>
        private UniLockDBResult SavePersonDirectAccessRights(List<dbPersonDirectAccessRight> directAccessRights, Int64 personOid)
        {
            PrepareDirectAccessRights(personOid, directAccessRights);

            return SaveDirectAccessRights(personOid, directAccessRights);
        }

        private UniLockDBResult SaveDirectAccessRights(Int64 personOid, List<dbPersonDirectAccessRight> directAccessRights)
        {
            var result = this.m_PersonRepository.SaveDirectAccessRights(personOid, directAccessRights);
            if (!result.IsOk)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save,
                                                           PersistFactories.ObjectInfo.Get(
                                                                UniLockObjectType
                                                                   .PersonDirectAccessRight));
            }
            return result;
        }
        
        /// <summary>
        /// Sets only the person OID; the rights are otherwise stored as the caller gave them.
        /// </summary>
        private static void PrepareDirectAccessRights(Int64 personOid, List<dbPersonDirectAccessRight> sourceDirectAccessRights)
        {
            foreach (var accessRight in sourceDirectAccessRights)
            {
                accessRight.PersonOid = personOid;
            }

        }
        #endregion



        #region Validityperiods
        /// <summary>
        /// Validates the periods, links them to the person and fits their descriptions, deletes all
        /// stored periods for this person, and then writes the new list. The delete comes after
        /// validation, so a rejected list leaves the stored periods unchanged.
        /// </summary>
        private UniLockDBResult SavePersonValidityPeriods(List<dbGyldighedsPeriode> validityPeriods, Int64 personOid)
        {
            UniLockDBResult result;
            if (!(result = this.ValidateValidityPeriods(validityPeriods)).IsOk) return result;

            PrepareValidityPeriods(validityPeriods, personOid);

            DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.Gyldighedsperiode, "Tabel_OID", personOid);

            return SaveValidityPeriods(validityPeriods);
        }

        private UniLockDBResult ValidateValidityPeriods(List<dbGyldighedsPeriode> validityPeriods)
        {
            // At most 8 validity periods are allowed; a ninth period fails with a warning that
            // names the limit.
            if (validityPeriods.ToList().Count > 8)
            {
                return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.TooManyValidityPeriods, PersistenceAction.Save,
                                                                new List<IPersistenceObjectInfo>
                                                                {
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType.Person),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType
                                                                            .Gyldighedsperiode,
                                                                        GrammarNouns.Plural)
                                                                },
                                                                FunctionFailSeverity.Warning,
                                                                8);
            }
            // A period must end after it starts; equal from and to times fail. The same
            // faulty-period code as for group exceptions is used.
            if (validityPeriods.Any(p => p.FromDateTime >= p.ToDateTime))
            {
                return PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.ExceptionPeriodFaulty, PersistenceAction.Save,
                                                                new List<IPersistenceObjectInfo>
                                                                {
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType.Person),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType
                                                                            .Gyldighedsperiode,
                                                                        GrammarNouns.Plural),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType
                                                                            .Undtagelsesperiode,
                                                                        GrammarNouns.Plural),
                                                                    PersistFactories.ObjectInfo.Get(
                                                                        UniLockObjectType
                                                                            .Undtagelsesperiode)
                                                                },
                                                                FunctionFailSeverity.Warning);
            }
            return UniLockDBResult.OK;
        }

        private static void PrepareValidityPeriods(IEnumerable<dbGyldighedsPeriode> validityPeriods, Int64 personOid)
        {
            foreach (var vp in validityPeriods)
            {
                vp.TableOid = personOid;
                // The description is passed through MakeStringDbCompliant with 50 as its argument
                // before it is stored.
                vp.Description = vp.Description.MakeStringDbCompliant(50);
            }
        }

        private UniLockDBResult SaveValidityPeriods(List<dbGyldighedsPeriode> validityPeriods)
        {
            var result = DataLayer.SaveGyldighedsPeriodeList(validityPeriods);

            if (!result.IsOk)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Save,
                                                           PersistFactories.ObjectInfo.Get(UniLockObjectType.Gyldighedsperiode));
            }
            return result;
        }

        /// <summary>
        /// Loads all validity periods stored for the person. An empty result passes through
        /// unchanged, and other failures are reported against the validity-period type.
        /// </summary>
        private UniLockDBResult LoadPersonValidityPeriods(out List<dbGyldighedsPeriode> validityPeriods, Int64 personOid)
        {
            var result = DataLayer.LoadAllGyldighedsPerioder(out validityPeriods, personOid);
            if (!result.IsOkOrEmptyResult)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load,
                                                           PersistFactories.ObjectInfo.Get(UniLockObjectType.Gyldighedsperiode));
            }

            return result;
        }
        #endregion


        /// <summary>
        /// Loads the person's master data rows; an empty result passes through, and other failures
        /// are reported against the master data type.
        /// </summary>
        private UniLockDBResult LoadPersonMasterData(out List<dbStamdata> masterData, long personOid)
        {
            UniLockDBResult result = DataLayer.LoadStamdata(personOid, out masterData);

            if (!result.IsOkOrEmptyResult)
            {
                return PersistFactories.UniLockDbResult.Get(result.Result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Stamdata));
            }

            return result;
        }
    }
}
