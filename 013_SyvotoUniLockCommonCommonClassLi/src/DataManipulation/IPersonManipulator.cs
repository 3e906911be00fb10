using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Contract for persons, their keys, master data, access rights, validity periods and group
    /// memberships. In Load, identificationValue is an object whose expected type depends on
    /// identificationField: an int for PersonOid, a long for UniqueMasterDataNumberField, and a
    /// string for Name. A mismatch is therefore not caught at compile time. LoadFromCreator and
    /// LoadLitePersons default to ProgramCreatorNone with a null creator list. LoadLitePersons also
    /// has an optional created start date. LoadFromKeycode takes the key code as a uint and returns
    /// both the person and the matching key. The ValidateRenaming rules map "A/B" or "A\B" to
    /// "A-B", "A(1)" to "A-1-", and a double-quoted name to the same text in single apostrophes.
    /// CheckKeysForUsage returns a dictionary from key code, as int, to the number of usages found.
    /// LoadPersonsUsingTimeTable returns a dbOIDDictionary, while
    /// LoadPersonsWithTimeTableRelatedToControlPoint also needs the control point and returns a
    /// list.
    /// </summary>
    public interface IPersonManipulator
    {
        /// <summary>
        /// Handlers receive only the person's oid.
        /// </summary>
        event Action<long /*personOid*/> PersonChanged;

        /// <summary>
        /// Save takes an LDPerson. Load returns a dbPerson plus its related data in separate lists.
        /// </summary>
        UniLockDBResult Save(LDPerson person, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Gets a person from the database given an identification. Based on the passed <see cref="PersonUniqueField"/>. 
        /// </summary>
        /// <param name="person">Person (out)</param>
        /// <param name="masterData">Master data belonging to person</param>
        /// <param name="keys">The keys belonging to person</param>
        /// <param name="directAccessRights">Direct access rights to compoents associated woth the person</param>
        /// <param name="personGroupMembership">The relationship between person and group membership</param>
        /// <param name="validityPeriods">Validity periods</param>
        /// <param name="identificationField">The field made to use for identification of person</param>
        /// <param name="identificationValue">The unique value related to the person. Based on identificationField value. Depending on what representation the value
        /// has. If the identificationField PersonOid then identificationValue should be an integer. If the identificationField is UniqueMasterDataNumberField then identificationValue should be a long. And if identificationField is Name, then identificationValue should be a string.
        /// </param>
        UniLockDBResult Load(out dbPerson person, out LDPersonMasterData masterData, out List<dbNoegle> keys,
            out List<dbPersonDirectAccessRight> directAccessRights, out List<PersonGroupMembership> personGroupMembership,
            out List<dbGyldighedsPeriode> validityPeriods, PersonUniqueField identificationField, object identificationValue);

        /// <summary>
        /// Load persons belonging to a Creator.
        /// </summary>
        /// <param name="persons">The loaded persons</param>
        /// <param name="programCreator">The type of program creator</param>
        /// <param name="operatorCreators">Creators (in form of their OIDs)</param>
        /// <returns></returns>
        UniLockDBResult LoadFromCreator(
            out List<dbPerson> persons,
            ProgramCreator programCreator = ProgramCreator.ProgramCreatorNone,
            List<long> operatorCreators = null);

        /// <summary>
        /// Load a person belonging to a specific key code
        /// </summary>
        /// <param name="person">OUT. Person with key</param>
        /// <param name="key"></param>
        /// <param name="keyCode"></param>
        /// <returns></returns>
        UniLockDBResult LoadFromKeycode(out dbPerson person, out dbNoegle key, uint keyCode);

        /// <summary>
        /// The argument is a dictionary, so each long key appears at most once per call.
        /// </summary>
        UniLockDBResult ResetAllPINCodes(Dictionary<long, string> persons);

        /// <summary>
        /// Check whether names have been altered, due to having had illegal haracters in them.
        /// Check for:
        /// * White space - The renaming of these can typically be ignored and will automatically be ignored.
        /// * Slash (/) or Backslash (\) - These cannot be entered and will be renamed to a - (Single dash)
        /// * Quotation Marks (") - These cannot be entered and will be renamed to a single apostrophe (')
        /// * !, %, *, ?, `, ( or ) - These cannot be entered in program and will be renamed to a - (Single dash)
        /// </summary>
        /// <param name="numberTotal">Total number of checked items</param>
        /// <param name="numberNoNeed">Number of items that has no rename challenge</param>
        /// <param name="numberPossible">Number of items that can be renamed (valid renames)</param>
        /// <param name="numberNotPossible">Number of items that cannot be renamed (invalid renames)</param>
        /// <param name="rejectedRenames">A list of rejected renames</param>
        /// <returns></returns>
        UniLockDBResult ValidateRenaming(out int numberTotal, out int numberNoNeed, out int numberPossible,
            out int numberNotPossible, out List<KeyValuePair<string, string>> rejectedRenames);

        /// <summary>
        /// Validity Periods must have a StartDate and EndDate. This is for backwards compatibilty. In current scheme they Are not eseential..
        /// </summary>
        /// <param name="validityPeriods"></param>
        /// <param name="personOid"></param>
        UniLockDBResult LoadValidityPeriods(out List<dbGyldighedsPeriode> validityPeriods, long personOid);

        /// <summary>
        /// Load master data for person given by their oid and return result in object collection.
        /// </summary>
        /// <param name="masterData">Output master data in form of an object collection</param>
        /// <param name="personOid">The person to retrieve master data for (identified by their oid).</param>
        /// <returns></returns>
        UniLockDBResult LoadMasterData(out List<dbStamdata> masterData, long personOid);

        /// <summary>
        /// Load persons with nescessary data so they can be used for displaying and filtering.
        /// </summary>
        /// <param name="persons">Out, person matches for the given filters</param>
        /// <param name="fieldNumber">The identidfication field number (Masterdata Field 3 for instance)</param>
        /// <param name="programCreator">The only filter, which is required. This is becuase we want to filter out only the persons which are viewable by the given operator.</param>
        /// <param name="operatorCreators">The operator (s) executing the operation. They are optional.</param>
        /// <param name="created">Start date for created filter (st).</param>
        /// <returns></returns>
        UniLockDBResult LoadLitePersons(out Dictionary<long, dbLitePerson> persons, MasterDataFieldNumber fieldNumber,
            ProgramCreator programCreator = ProgramCreator.ProgramCreatorNone,
            List<long> operatorCreators = null, DateTime? created = null);

        /// <summary>
        /// Load specific masterdata field for all persons.
        /// </summary>
        /// <param name="masterDataField">Specific field used, in form of list with a pair of person identification (OID) and field value</param>
        /// <param name="fieldNumber">The masterdata field to load based on field number</param>
        /// <returns></returns>
        UniLockDBResult LoadMasterDataField(out Dictionary<long, string> masterDataField, MasterDataFieldNumber fieldNumber);

        /// <summary>
        /// Load person OIDs from group access right validity periods.
        /// </summary>
        UniLockDBResult LoadPersonOidsFromGroupAccessRightValidityPeriods(out List<long> personOids, long operatorCreator, string exceptionIdentification);

        /// <summary>
        /// Load direct access rights for person.
        /// </summary>
        /// <param name="personOid">The person identified by their oid</param>
        /// <param name="directAccessRights">The list of access rights associated with person</param>
        UniLockDBResult LoadDirectAccessRights(long personOid, out List<dbPersonDirectAccessRight> directAccessRights);

        /// <summary>
        /// Load all available direct access rights
        /// </summary>
        /// <param name="directAccessRights">The retrieved access rights</param>
        /// <returns></returns>
        UniLockDBResult LoadAllDirectAccessRights(out List<dbPersonDirectAccessRight> directAccessRights);

        /// <summary>
        /// Loads the persons with reference specifically to the control point and timetable entities.
        /// </summary>
        /// <param name="controlPointOid">The identification of the control point</param>
        /// <param name="timeTableOid">The identification of the timetable</param>
        /// <param name="relatedPersons">The list of persons with reference to the timetable and control point</param>
        UniLockDBResult LoadPersonsWithTimeTableRelatedToControlPoint(long controlPointOid,
            long timeTableOid, out List<dbTimetableRelatedObjects> relatedPersons);

        /// <summary>
        /// Loads the persons with reference specifically to the control point and timetable entities.
        /// </summary>
        /// <param name="timeTableOid">The identification of the timetable</param>
        /// <param name="persons">The list of persons using the timetable</param>
        UniLockDBResult LoadPersonsUsingTimeTable(long timeTableOid, out dbOIDDictionary persons);

        /// <summary>
        /// Get a search name in the configured at search name field.
        /// This method is safe to ALDEA.
        /// </summary>
        /// <param name="searchNameGenerator"></param>
        /// <returns></returns>
        UniLockDBResult GetSearchNameGenerator(out IPersonSearchNameGenerator searchNameGenerator);

        /// <summary>
        /// Check whether any of the person's keys are used for other purposes in unilock like holiday licenses etc.
        /// Returns a dictionary of key codes and the amount of usages in database
        /// </summary>
        /// <param name="personOid"></param>
        /// <param name="keys"></param>
        /// <param name="usedKeyCodes"></param>
        /// <returns></returns>
        UniLockDBResult CheckKeysForUsage(long personOid, List<dbNoegle> keys, out Dictionary<int, long> usedKeyCodes);

    }
}
