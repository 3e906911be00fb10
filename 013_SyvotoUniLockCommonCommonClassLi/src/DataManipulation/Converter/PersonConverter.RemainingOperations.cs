/*
 * Completes PersonConverter's explicit IPersonManipulator implementation. Three members forward to
 * m_DataService: loading a person and key by key code, resetting PIN codes, and validating
 * renames. Every other member throws the exception returned by ClientConverter.NotAvailable, so it
 * yields neither a UniLockDBResult nor out values.
 */
using System.Collections.Generic;
using System;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class PersonConverter
    {
        /// <summary>
        /// LoadPersonForKeycode takes the key code first, so the forward moves keyCode ahead of the
        /// two outputs. person and key come back exactly as the data service sets them.
        /// </summary>
        UniLockDBResult IPersonManipulator.LoadFromKeycode(out dbPerson person, out dbNoegle key, uint keyCode) => m_DataService.LoadPersonForKeycode(keyCode, out person, out key);
        /// <summary>
        /// Hands the caller's dictionary object to ResetAllPINCodes as is. Nothing is checked here,
        /// so a null or empty dictionary reaches the data service unchanged.
        /// </summary>
        UniLockDBResult IPersonManipulator.ResetAllPINCodes(Dictionary<long, string> persons) => m_DataService.ResetAllPINCodes(persons);
        /// <summary>
        /// All five counts and the rejected list pass through in the same order to
        /// ValidateNameRenaming_PersistedULPersons.
        /// </summary>
        UniLockDBResult IPersonManipulator.ValidateRenaming(out int numberTotal, out int numberNoNeed, out int numberPossible, out int numberNotPossible, out List<KeyValuePair<string, string>> rejectedRenames) => m_DataService.ValidateNameRenaming_PersistedULPersons(out numberTotal, out numberNoNeed, out numberPossible, out numberNotPossible, out rejectedRenames);
        UniLockDBResult IPersonManipulator.LoadValidityPeriods(out List<dbGyldighedsPeriode> validityPeriods, long personOid) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.LoadMasterData(out List<dbStamdata> masterData, long personOid) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Throws whatever the filter values are, so a null created date or an empty
        /// operatorCreators list makes no difference.
        /// </summary>
        UniLockDBResult IPersonManipulator.LoadLitePersons(out Dictionary<long, dbLitePerson> persons, MasterDataFieldNumber fieldNumber, ProgramCreator programCreator, List<long> operatorCreators, DateTime? created) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.LoadMasterDataField(out Dictionary<long, string> masterDataField, MasterDataFieldNumber fieldNumber) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.LoadPersonOidsFromGroupAccessRightValidityPeriods(out List<long> personOids, long operatorCreator, string exceptionIdentification) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.LoadDirectAccessRights(long personOid, out List<dbPersonDirectAccessRight> directAccessRights) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.LoadAllDirectAccessRights(out List<dbPersonDirectAccessRight> directAccessRights) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.LoadPersonsWithTimeTableRelatedToControlPoint(long controlPointOid, long timeTableOid, out List<dbTimetableRelatedObjects> relatedPersons) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.LoadPersonsUsingTimeTable(long timeTableOid, out dbOIDDictionary persons) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// The search name generator is not handed out either; this call throws like the loaders
        /// above it.
        /// </summary>
        UniLockDBResult IPersonManipulator.GetSearchNameGenerator(out IPersonSearchNameGenerator searchNameGenerator) => throw ClientConverter.NotAvailable();
        UniLockDBResult IPersonManipulator.CheckKeysForUsage(long personOid, List<dbNoegle> keys, out Dictionary<int, long> usedKeyCodes) => throw ClientConverter.NotAvailable();
    }
}
