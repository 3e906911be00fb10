/*
 * Deletes persons created by given operators during a cleanup import, keeping those created or
 * updated recently and those that still hold access rights. ProcessPersons sets the order.
 * PreparePersonDeleting fills a dictionary of deletion candidates keyed by OID. FilterDeleteList
 * removes the persons to keep from that dictionary and collects those whose data changed.
 * PersistPersons saves the changed persons and deletes whatever is left, so any candidate not
 * removed by the filter is deleted. It also resets the stored, error and warning counters and logs
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import
{
    public abstract class CleanupBase<TImportDriverSetup> 
        : ImportBase
        where TImportDriverSetup : IImportDriverSetup
        , IExchangeTimingSetup
        , ICleanupTimingSetup
    {
        protected IBusinessLayerFactory BizLayerFactory { get; private set; }
        protected TImportDriverSetup ImportDriverSetup   { get; private set; }
        protected ValidityPeriodsCalculator ValidityPeriodsCalculator { get; private set; }

        protected CleanupBase(LogFileObjectDescriptionDataStorage importSourceDescription, IBusinessLayerFactory bizLayerFactory, TImportDriverSetup importDriverSetup
            , dbSessionInfo sessionInfo, string alwaysString, bool saveToLog, bool showLog)
            : base(importSourceDescription, bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), sessionInfo, alwaysString, saveToLog, showLog)
        {
            BizLayerFactory           = bizLayerFactory;
            ImportDriverSetup         = importDriverSetup;
            ValidityPeriodsCalculator = new ValidityPeriodsCalculator(8);
        }

        /// <summary>
        /// Filtering and persisting run only when the prepare step found at least one candidate;
        /// the cutoff span comes from the driver setup's cleanup timing.
        /// </summary>
        protected void ProcessPersons(List<long> operatorCreators)
        {
            Dictionary<long, dbPerson> deletePersons;
            if (PreparePersonDeleting(out deletePersons, operatorCreators))
            {
                List<LDPerson> updatePersons;
                FilterDeleteList(out updatePersons, operatorCreators, deletePersons, ImportDriverSetup.CleanupCutoff);
                PersistPersons(updatePersons, deletePersons);
            }
        }

        /// <summary>
        /// Candidates whose creator is not in operatorCreators, or whose load fails, stay in the
        /// dictionary and are deleted later.
        /// </summary>
        protected void FilterDeleteList(out List<LDPerson> updatePersons, List<long> operatorCreators, Dictionary<long, dbPerson> deletePersons, TimeSpan cutOffTimeSpan)
        {
            updatePersons = new List<LDPerson>();
            if (deletePersons.Any())
            {
                // Iterates a copy of the values so entries can be removed from the dictionary
                // inside the loop.
                foreach (var dbPerson in deletePersons.Values.ToList())
                {
                    if (operatorCreators.Contains(dbPerson.OperatorCreator))
                    {
                        var time = DateTime.Now;
                        dbPerson ldPerson;
                        LDPersonMasterData masterData;
                        List<dbNoegle> keys;
                        List<dbPersonDirectAccessRight> directAccessRights;
                        List<PersonGroupMembership> groupAccessRights;
                        List<dbGyldighedsPeriode> validityPeriods;
                        if (m_DataManipulationHandler.Person.Load(out ldPerson, out masterData, out keys, out directAccessRights
                            , out groupAccessRights, out validityPeriods, PersonUniqueField.OID, dbPerson.OID).IsOk)
                        {
                            // The hash is taken before expired group exceptions are removed, so
                            // dropping expired exceptions alone marks the person as changed.
                            var before = ImportHashCode.Get(ldPerson, masterData, keys, validityPeriods, directAccessRights, groupAccessRights);
                            RemoveExpiredGroupAccessRights(ref groupAccessRights, time);
                            // Example: with a 30-day cutoff, a person updated 10 days ago is kept
                            // even if created a year ago.
                            if (((time.Subtract(dbPerson.CreatedTime) <= cutOffTimeSpan) || (time.Subtract(dbPerson.UpdatedTime) <= cutOffTimeSpan)))
                            {
                                deletePersons.Remove(dbPerson.OID);
                                // A recent person left without any group or direct rights gets
                                // Key1 set as its active key.
                                if ((!groupAccessRights.Any()) && (!directAccessRights.Any()))
                                {
                                    this.m_PersonKey.SetActiveKey(keys, KeyActiveNumber.Key1);
                                }
                                var now = ImportHashCode.Get(ldPerson, masterData, keys, validityPeriods, directAccessRights, groupAccessRights);
                                if (!ImportHashCode.AreEqual(before, now))
                                {
                                    var person = new LDPerson(ldPerson, keys, masterData, validityPeriods, groupAccessRights, directAccessRights);
                                    updatePersons.Add(person);
                                }
                            }
                            else if ((groupAccessRights.Any()) || (directAccessRights.Any()))
                            {
                                // An older person is kept only if a group membership or direct
                                // right remains after expired ones were removed; otherwise it
                                // stays marked for deletion.
                                deletePersons.Remove(dbPerson.OID);
                                var now = ImportHashCode.Get(ldPerson, masterData, keys, validityPeriods, directAccessRights, groupAccessRights);
                                if (!ImportHashCode.AreEqual(before, now))
                                {
                                    var person = new LDPerson(ldPerson, keys, masterData, validityPeriods, groupAccessRights, directAccessRights);
                                    updatePersons.Add(person);
                                }
                            }
                        }
                    }
                }
            }
        }

        protected void PersistPersons(List<LDPerson> updatePersons, Dictionary<long, dbPerson> deletePersons)
        {
            try
            {
                // Counters are reset here and raised by UpdatePerson, so the logged figures cover
                // only this call, even when nothing was done or an exception escaped.
                m_StoredObjectsCounter = 0;
                m_Errors = 0;
                m_Warnings = 0;
                // ImportSourceStart is called only when there is something to save or delete, and
                // updates run before the remaining candidates are deleted.
                if ((updatePersons.Any()) || (deletePersons.Any()))
                {
                    ImportSourceStart(false, "");
                    foreach (LDPerson ldPerson in updatePersons)
                    {
                        UpdatePerson(ldPerson);
                    }
                    ProcessPersonDeleting(deletePersons);
                }
            }
            finally
            {
                CreateLogItemBuffered(UniLockObjectType.Person, m_StoredObjectsCounter, m_Errors, m_Warnings);
            }
        }

        /// <summary>
        /// Returns whether any candidates were found; an exception during preparation is logged
        /// rather than rethrown.
        /// </summary>
        private bool PreparePersonDeleting(out Dictionary<long, dbPerson> deletePersons, List<long> operatorCreators)
        {
            const UniLockObjectType uniLockObjectType = UniLockObjectType.Person;
            deletePersons = new Dictionary<long, dbPerson>();
            try
            {
                WriteToLog(LogFileItemData.ObjectDeletionPrepareStart(DateTime.Now, uniLockObjectType));
                // Delegates to the overload that takes the program creator, passing
                // ProgramCreator.UniLockImport and a copy of the creator list.
                PreparePersonDeleting(out deletePersons, ProgramCreator.UniLockImport, operatorCreators.ToList());
                WriteToLog(LogFileItemData.ObjectDeletionPrepareEnd(DateTime.Now, uniLockObjectType));
            }
            catch (Exception ex)
            {
                WriteToLog(LogFileItemData.ObjectDeletionPrepareEndError(DateTime.Now, uniLockObjectType, ex.Message));
            }
            return deletePersons.Any();
        }

        /// <summary>
        /// The person is counted as stored before saving; a failing save also raises m_Errors and
        /// is not rethrown, so the loop in PersistPersons continues.
        /// </summary>
        private void UpdatePerson(LDPerson ldPerson)
        {
            try
            {
                ++m_StoredObjectsCounter;
                SaveToDbPerson(ldPerson, null);
            }
            catch
            {
                ++m_Errors;
            }
        }

        /// <summary>
        /// Walks copies so the list and containers can change inside the loops. Example: a
        /// membership with elements ending yesterday and tomorrow keeps one element and stays; one
        /// with only yesterday's element is removed.
        /// </summary>
        private void RemoveExpiredGroupAccessRights(ref List<PersonGroupMembership> groupMemberships, DateTime cutOff)
        {
            foreach (var groupMembership in groupMemberships.ToList())
            {
                foreach (var exception in groupMembership.ExceptionContainer.Elements.ToList())
                {
                    if (exception.PeriodEnd < cutOff)
                    {
                        groupMembership.ExceptionContainer.Remove(exception);
                    }
                }
                if (!groupMembership.ExceptionContainer.Elements.Any())
                {
                    groupMemberships.Remove(groupMembership);
                }
            }
        }
    }
}
