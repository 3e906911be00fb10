using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.SharedLibrary.Sql;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    /// <summary>
    /// Interface for DataManipulator.
    /// </summary>
    public interface IDataManipulator : IDataManipulatorBase
    {
        #region Database independant

        /// <summary>
        /// Loads a new object id from the database.
        /// </summary>
        /// <param name="oid">The next Oid.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <returns></returns>
        UniLockDBResult GetNextOid(out long oid, UniLockObjectType objectType);

        /// <summary>
        /// Empty table in data database.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        void EmptyDataDbTable(string tableName);

        /// <summary>
        /// Empty table in data database.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        void TruncateDataDbTable(string tableName);

        /// <summary>
        /// Empty table in log database.
        /// </summary>
        void TruncateLogDbTable();

        /// <summary>
        /// Loads a dictionary of guids in the table designated by tableName and the database designated by dataBaseType .
        /// </summary>
        /// <param name="guidDictionary">The guid dictionary.</param>
        /// <param name="objectType">Designator for the table to read the guids from.</param>
        /// <returns></returns>
        UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType);

        /// <summary>
        /// Loads a list of OID, Name and Guid from a table in the data database 
        /// </summary>
        /// <param name="guidDictionary">The returned list of ObjectIdentifiers sorted by name.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <returns></returns>
        UniLockDBResult GetIdentifierList(out IEnumerable<ObjectIdentifiers> guidDictionary, UniLockObjectType objectType);

        /// <summary>
        /// Get the OID dictionary of for the selected objecttype
        /// </summary>
        /// <remarks>
        /// Used due to the massive amount of calls that the method <see cref="GetGuidDictionary"/> introduce in many method calls
        /// The class <see cref="dbOIDDictionary"/>provides similar type indipendant methods TryGetValue/SorteKeysByValues/TryGetKey
        /// which provide the same functionality as the methods above
        ///
        /// Use method <see cref="GetIdentifierList"/> if Oid a Guid information are required. 
        /// </remarks>
        /// <param name="oidDictionary">The oid dictionary.</param>
        /// <param name="objectType">The type of object from which to load the OIDs.</param>
        /// <returns></returns>
        UniLockDBResult GetOIDDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType);

        /// <summary>
        /// Checks if a DOM object is unique.
        /// </summary>
        /// <param name="currentOID">OID for a DOM object that is unique and excluded from the check</param>
        /// <param name="name">The DOM objects name.</param>
        /// <param name="objectType">Type of the DOM object.</param>
        /// <param name="columnName">Name of name column in table default is: Name</param>
        /// <returns>Return UniLockDBResult</returns>
        UniLockDBResult DOMObjectUnique_Name(long currentOID, string name, UniLockObjectType objectType, string columnName = null);

        /// <summary>
        /// Tests the number of rows for a given baseType.
        /// </summary>
        /// <param name="objectType">Designator for the table to read from.</param>
        /// <param name="numberOfObjects">The number of matching objects.</param>
        /// <returns></returns>
        UniLockDBResult NumberOfObjects(UniLockObjectType objectType, out int numberOfObjects);

        #endregion

        #region LocalityCommunication related

        /// <summary>
        /// Gets the number of continous polled IPLocalities.
        /// </summary>
        /// <param name="count">The number.</param>
        /// <returns></returns>
        UniLockDBResult NumberOfContinousPolledIPLocalities(out int count);

        #endregion

        #region Generic BaseType objects



        /// <summary>
        /// Deletes the BaseType objects in databaseType with type objectType, while the whereClause is fullfilled.
        /// </summary>
        /// <param name="databaseType">Designator for which database table to delete from.</param>
        /// <param name="objectType">Designator for which table to select from.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <returns></returns>
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string whereClause);
                
        /// <summary>
        /// Deletes the BaseType objects in databaseType with type objectType, while the whereClause is fullfilled.
        /// </summary>
        /// <param name="databaseType">Designator for which database table to delete from.</param>
        /// <param name="objectType">Designator for which table to select from.</param>
        /// <param name="identificationField">Name of the identification field, e.x. UL_OID.</param>
        /// <param name="identificationValue">The identification value, e.x. 324.</param>
        /// <returns></returns>
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string identificationField, object identificationValue);

        /// <summary>
        /// Deletes the BaseType objects in databaseType with type objectType, while the whereClause is fullfilled.
        /// </summary>
        /// <param name="objectType">Designator for which table to select from.</param>
        /// <param name="identificationField">Name of the identification field, e.x. UL_OID.</param>
        /// <param name="identificationValue">The identification value, e.x. 324.</param>
        /// <returns></returns>
        UniLockDBResult DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField, object identificationValue);

        /// <summary>
        /// Delete a baseType object by its name.
        /// </summary>
        /// <param name="objectOid">The object oid.</param>
        /// <returns></returns>
        UniLockDBResult DeleteBaseTypeIdObject(long objectOid);

        /// <summary>
        /// Updates a baseType object
        /// </summary>
        /// <param name="theObject">The database baseTypeID object.</param>
        /// <returns></returns>
        UniLockDBResult SaveBaseTypeIdObject(dbBaseTypeID theObject);

        #endregion

        #region DOM General

        /// <summary>
        /// Gets the DOM OID from a name and type.
        /// </summary>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="type">The type.</param>
        /// <param name="oid">The Oid.</param>
        /// <returns></returns>
        UniLockDBResult GetDomOIDFromName(string objectName, UniLockObjectType type, out long oid);

        /// <summary>
        /// Gets the DOM OID from a guid and type.
        /// </summary>
        /// <param name="objectGuid">The object guid.</param>
        /// <param name="type">The type.</param>
        /// <param name="oid">The Oid.</param>
        /// <returns></returns>
        UniLockDBResult GetDomOIDFromGuid(Guid objectGuid, UniLockObjectType type, out long oid);

        /// <summary>
        /// Gets the DOM name from a oid and type.
        /// </summary>
        /// <param name="oid">The Oid.</param>
        /// <param name="type">The type.</param>
        /// <param name="name">Name of the object.</param>
        /// <returns></returns>
        UniLockDBResult GetDomNameFromOID(long oid, UniLockObjectType type, out string name);

        /// <summary>
        /// Saves the DOM object to the table designated by type. The unique flag specifies if the database should be searched 
        /// to check for name non-uniqueness. If the guid and oid exists in the table, name unique check is not performed.
        /// </summary>
        /// <param name="databaseObject">The database object.</param>
        /// <param name="type">Designator for table to save to.</param>
        /// <param name="oid">The oid.</param>
        /// <param name="checkUnique">if set to <c>true</c> do not allow DOM names to clash.</param>
        /// <returns>UniLockDBResult</returns>
        UniLockDBResult SaveDomObject(dbBaseTypeDOM databaseObject, UniLockObjectType type, out long oid, bool checkUnique);

        /// <summary>
        /// Saves a list DOM objects to the tables designated by the types, oids and guids are updated on the objects after insertion if succesful.
        /// </summary>
        /// <param name="databaseObjects">List of database objects.</param>
        /// <param name="types">List of types, with in respect to the databaseObjects.</param>
        /// <param name="oids">The returned list of Oids.</param>
        /// <param name="checkUnique">if set to <c>true</c> ensures that the database table does not already contain the specified name.</param>
        /// <returns>
        /// OK: Succesful complete and all object saved, Fail: unsuccessfull save, probably some of the elements saved others not.
        /// LocalityCommunicationDataSaveStatus: Not saved because unique is checked and another object occupies the name.
        /// DatabseUpdateFailed: Database failure, exception occured or rows affected are wrong.
        /// </returns>
        UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, List<UniLockObjectType> types, out long[] oids, bool checkUnique = false);

        /// <summary>
        /// Saves a list DOM objects to the tables designated by the types, oids and guids are updated on the objects after insertion if succesful.
        /// </summary>
        /// <param name="databaseObjects">List of database objects.</param>
        /// <param name="type">List of types.</param>
        /// <param name="oids">The returned list of Oids.</param>
        /// <param name="checkUnique">if set to <c>true</c> ensures that the database table does not already contain the specified name.</param>
        /// <returns>
        /// OK: Succesful complete and all object saved, Fail: unsuccessfull save, probably some of the elements saved others not.
        /// LocalityCommunicationDataSaveStatus: Not saved because unique is checked and another object occupies the name.
        /// DatabseUpdateFailed: Database failure, exception occured or rows affected are wrong.
        /// </returns>
        UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, UniLockObjectType type, out long[] oids, bool checkUnique = false);

        /// <summary>
        /// Object is loaded by searching the table after the fields in the matchObject. The first 
        /// object that matches the search criteria is returned as databaseObject.
        /// </summary>
        /// <param name="databaseObject">The database object read from the database.</param>
        /// <param name="matchObject">The database object with values used matching the object read from the database.</param>
        /// <param name="type">Type of the database object</param>
        /// <returns>UniLockDBResult</returns>
        UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, dbBaseTypeDOM matchObject, UniLockObjectType type);

        /// <summary>
        /// Loads the data object OID.
        /// </summary>
        /// <param name="databaseObject">The database object read from the database.</param>
        /// <param name="objectID">The Id used in search</param>
        /// <param name="type">Type of the database object</param>
        /// <returns></returns>
        UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, long objectID, UniLockObjectType type);

        /// <summary>
        /// Load the identification by selecting on the ul_Name in the table spiciefied by type
        /// </summary>
        /// <param name="databaseObject">The database object read from the database.</param>
        /// <param name="objectName">Name used in search.</param>
        /// <param name="type">Type of the database object</param>
        /// <returns></returns>
        UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, string objectName, UniLockObjectType type);

        /// <summary>
        /// Loads all base type objects.
        /// </summary>
        /// <param name="databaseObjects">The database objects.</param>
        /// <param name="databaseType">Designator for the database to query.</param>
        /// <param name="objectType">Designator for the table in which to find the objects.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <param name="orderBy">The order by clause.</param>
        /// <returns></returns>
        UniLockDBResult LoadAllBaseTypeObjects(out List<dbBaseType> databaseObjects, DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null, string orderBy = null);

        /// <summary>
        /// Loads all DOM objects.
        /// </summary>
        /// <param name="databaseObjects">The database objects.</param>
        /// <param name="objectType">Designator for the table in which to find the objects.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <returns></returns>
        UniLockDBResult LoadAllDomObjects(out List<dbBaseTypeDOM> databaseObjects, UniLockObjectType objectType, string whereClause = null);

        #endregion

        #region DOM Specifics

        #region DbAfdelingsListe

        /// <summary>
        /// Loads the OID of the department loaded into DBCommon.Afdeling.Afdeling
        /// </summary>
        /// <param name="objectOID">The object OID.</param>
        /// <param name="department">The department.</param>
        /// <returns></returns>
        UniLockDBResult LoadAfdeling(long objectOID, out long department);

        /// <summary>
        /// Loads all fields in the dbAfdelingsListe described by objectOID into the parameter department
        /// </summary>
        /// <param name="objectOID">The object OID.</param>
        /// <param name="department">The department.</param>
        /// <returns></returns>
        UniLockDBResult LoadAfdeling(long objectOID, out dbAfdelingsListe department);

        /// <summary>
        /// Loads the departments.
        /// </summary>
        /// <param name="objectOID">The ConfigPropertyName object OID.</param>
        /// <param name="departments">The departments.</param>
        /// <returns></returns>
        UniLockDBResult LoadAfdeling(long objectOID, out List<dbAfdelingsListe> departments);

        /// <summary>
        /// Saves the department. Does not check the Name for Uniqueness.
        /// </summary>
        /// <param name="listeElement">The department.</param>
        /// <returns></returns>
        UniLockDBResult SaveAfdeling(dbAfdelingsListe listeElement);

        #endregion

        #region DbPollerMessage

        /// <summary>
        /// Loads the status objects.
        /// </summary>
        /// <param name="messages">The status objects.</param>
        /// <returns></returns>
        UniLockDBResult LoadPollerMessages(out List<dbPollerMessage> messages);

        /// <summary>
        /// Saves the status objects.
        /// </summary>
        /// <param name="messages">The status objects.</param>
        /// <returns></returns>
        UniLockDBResult SavePollerMessages(List<dbPollerMessage> messages);

        #endregion

        #region DbDataExchange

        /// <summary>
        /// Loads the DataExchange.
        /// </summary>
        /// <param name="dataExchangeChannels">The DataExchange channels.</param>
        /// <param name="dataExchangeItems">The DataExchange items.</param>
        /// <param name="primaryObjects">The primary objects.</param>
        /// <param name="subObjects">The sub objects.</param>
        /// <param name="primaryObjectsPrioritized">The primary objects prioritized.</param>
        /// <param name="subObjectsPrioritized">The sub objects prioritized.</param>
        /// <param name="exchangeType">Type of the exchange.</param>
        UniLockDBResult LoadDataExchange(out List<dbDataExchange> dataExchangeChannels, out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems, out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryObjects, out Dictionary<long, List<dbDataExchangeSubObject>> subObjects, out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized, out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType);

        /// <summary>
        /// Saves the DataExchange.
        /// </summary>
        /// <param name="dataExchangeChannels">The DataExchange channels.</param>
        /// <param name="dataExchangeItems">The DataExchange items.</param>
        /// <param name="primaryObjects">The primary objects.</param>
        /// <param name="subObjects">The sub objects.</param>
        /// <param name="primaryObjectsPrioritized">The primary objects prioritized.</param>
        /// <param name="subObjectsPrioritized">The sub objects prioritized.</param>
        /// <param name="exchangeType">Type of the exchange.</param>
        UniLockDBResult SaveDataExchange(List<dbDataExchange> dataExchangeChannels, Dictionary<dbDataExchange, List<dbDataExchangeItem>> dataExchangeItems, Dictionary<dbDataExchange, List<dbDataExchangePrimaryObject>> primaryObjects, Dictionary<dbDataExchange, List<dbDataExchangeSubObject>> subObjects, Dictionary<dbDataExchange, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized, Dictionary<dbDataExchange, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType);

        #endregion

        #region dbWebControl

        /// <summary>
        /// Loads the web control.
        /// </summary>
        /// <param name="webControl">The web control.</param>
        UniLockDBResult LoadWebControl(out dbWebControl webControl);

        /// <summary>
        /// Saves the web control.
        /// </summary>
        /// <param name="webControl">The web control.</param>
        UniLockDBResult SaveWebControl(dbWebControl webControl);

        /// <summary>
        /// Saves the machine information.
        /// </summary>
        /// <param name="machineInfo">The machine info.</param>
        /// <param name="dbType">Type of the db.</param>
        UniLockDBResult SaveMachineInfo(dbMachineInfo machineInfo, DatabaseType dbType);

        /// <summary>
        /// Loads the machine information.
        /// </summary>
        /// <param name="machineInfo">The machine info.</param>
        /// <param name="dbType">Type of the db.</param>
        UniLockDBResult LoadMachineInfo(out dbMachineInfo machineInfo, DatabaseType dbType);

        #endregion

        #region DbPollerStatus

        /// <summary>
        /// Loads the database poller status.
        /// </summary>
        /// <param name="pollerStatus">The poller status.</param>
        UniLockDBResult LoadPollerStatus(out dbPollerStatus pollerStatus);

        /// <summary>
        /// Saves the database poller status.
        /// </summary>
        /// <param name="pollerStatus">The poller status.</param>
        UniLockDBResult SavePollerStatus(dbPollerStatus pollerStatus);

        #endregion

        #region List DOM objects

        #region Save List

        /// <summary>
        /// Saves a list item.
        /// </summary>
        /// <param name="listElement">The element.</param>
        /// <returns></returns>
        UniLockDBResult SaveListElement(dbListe listElement);

        /// <summary>
        /// Saves a list of list elements.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        UniLockDBResult SaveList(List<dbListe> list);

        /// <summary>
        /// Loads the list from list ID.
        /// </summary>
        /// <param name="listElements">The list elements.</param>
        /// <param name="listID">The list ID.</param>
        /// <returns></returns>
        UniLockDBResult LoadListFromListID(out List<dbListe> listElements, long listID);

        /// <summary>
        /// Loads the list from list ID.
        /// </summary>
        /// <param name="listElements">The list elements.</param>
        /// <param name="listID">The list ID.</param>
        /// <param name="indexElementOID">if set to <c>true</c> indexes the list elements by the element OID instead of list order.</param>
        /// <returns></returns>
        UniLockDBResult LoadListFromListID(out List<dbListe> listElements, long listID, bool indexElementOID);

        /// <summary>
        /// Deletes the list element.
        /// </summary>
        /// <param name="listElement">The element.</param>
        /// <returns></returns>
        UniLockDBResult DeleteListElement(dbListe listElement);

        #endregion

        #region Prioritet liste

        /// <summary>
        /// Saves the prioritets liste.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        UniLockDBResult SavePrioritetsListe(List<dbPrioritet> list);

        /// <summary>
        /// Saves a person access on a door and the DAS group it was part of.
        /// </summary>
        /// <param name="personList">The person list.</param>
        /// <returns></returns>
        UniLockDBResult SavePersonGroupAccessList(List<dbPrioritet> personList);

        /// <summary>
        /// Loads the priority list.
        /// </summary>
        /// <param name="listElements">The list elements.</param>
        /// <param name="listID">The list ID.</param>
        /// <param name="elementID">if set to <c>true</c> [element ID].</param>
        /// <param name="includeDeletedPersons"></param>
        /// <returns>UniLockDBResult</returns>
        UniLockDBResult LoadPriorityList(out List<dbPrioritet> listElements, long listID, bool elementID, bool includeDeletedPersons = false);

        /// <summary>
        /// Loads the priority list.
        /// </summary>
        /// <param name="listElements">The list elements.</param>
        /// <param name="listID">The list ID.</param>
        /// <returns></returns>
        UniLockDBResult LoadPriorityList(out List<dbPrioritet> listElements, long listID);

        /// <summary>
        /// Deletes the prioritets liste.
        /// </summary>
        /// <param name="priorityList">The priority list.</param>
        /// <returns></returns>
        UniLockDBResult DeletePrioritetsListe(List<dbPrioritet> priorityList);

        #endregion

        #endregion

        #region Gyldighedsperioder

        /// <summary>
        /// Checks the key valid.
        /// </summary>
        /// <param name="gyldighedsStyring">The GyldighedsStyring.</param>
        /// <param name="gyldighedsPerioder">The gyldighedsperioder.</param>
        /// <returns>True if all is valid, false otherwise.</returns>
        bool CheckKeyValid(ValidityValues gyldighedsStyring, List<dbGyldighedsPeriode> gyldighedsPerioder);

        /// <summary>
        /// Checks the current gyldighed.
        /// </summary>
        /// <param name="gyldighedsPerioder">The gyldighedsperioder.</param>
        /// <returns></returns>
        bool CheckCurrentGyldighed(List<dbGyldighedsPeriode> gyldighedsPerioder);

        /// <summary>
        /// Saves the gyldighedsperiode.
        /// </summary>
        /// <param name="gyldighedsPeriode">The gyldighedsperiode.</param>
        UniLockDBResult SaveGyldighedsPeriode(dbGyldighedsPeriode gyldighedsPeriode);

        /// <summary>
        /// Saves gyldighedsperiode liste.
        /// </summary>
        /// <param name="gyldighedsperiodeList">The gyldighedsperiode list.</param>
        UniLockDBResult SaveGyldighedsPeriodeList(List<dbGyldighedsPeriode> gyldighedsperiodeList);

        /// <summary>
        /// Loads all gyldighedsperioder.
        /// </summary>
        /// <param name="gyldighedsPerioder">All the gyldighedsperioder.</param>
        /// <param name="tabelID">The tabel ID.</param>
        UniLockDBResult LoadAllGyldighedsPerioder(out List<dbGyldighedsPeriode> gyldighedsPerioder, long tabelID);

        /// <summary>
        /// Deletes the gyldighedsperioder.
        /// </summary>
        /// <param name="gyldighedsPeriode">The gyldighedsperiode.</param>
        UniLockDBResult DeleteGyldighedsPeriode(dbGyldighedsPeriode gyldighedsPeriode);

        /// <summary>
        /// Loads all gyldighedsperiode changes for Persons since last change.
        /// </summary>
        /// <param name="gyldighedsPeriodeChanges">The gyldighedsperiode's.</param>
        /// <param name="lastChangeDone">Last time a change was done.</param>
        UniLockDBResult LoadAllGyldighedsPeriodeChanges(out List<GyldighedsPeriodeChange> gyldighedsPeriodeChanges, DateTime lastChangeDone);

        /// <summary>
        /// Loads all persons with no comming validity periods.
        /// </summary>
        /// <param name="persons">The persons list.</param>
        /// <param name="lastChangeDone">Last time a change was done.</param>
        UniLockDBResult LoadAllPersonsWithNoCommingValidityPeriods(out List<long> persons, DateTime lastChangeDone);

        #endregion

        #region TimeTable

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for Person usages
        /// Not used in Operations but yes used in DOM
        /// </summary>
        /// <param name="tidstabelUsedByOIDDictionaryPersoner">The tidstabel used by oid dictionary.</param>
        /// <param name="oid">The Oid.</param>
        /// <returns></returns>
        UniLockDBResult LoadTidsTabelUsers_Personer(out dbOIDDictionary tidstabelUsedByOIDDictionaryPersoner, long oid);

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for PersonGroup usages
        /// </summary>
        /// <param name="tidstabelUsedByOIDDictionaryPersonGrupper">The tidstabel used by oid dictionary.</param>
        /// <param name="oid">The Oid.</param>
        UniLockDBResult LoadTidsTabelUsers_PersonGrupper(out dbOIDDictionary tidstabelUsedByOIDDictionaryPersonGrupper, long oid);

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for ControlPoint usages
        /// </summary>
        /// <param name="tidstabelUsedByOIDDictionaryKPunkter">The tidstabel used by oid dictionary.</param>
        /// <param name="oid">The Oid.</param>
        UniLockDBResult LoadTidsTabelUsers_KPunkter(out dbOIDDictionary tidstabelUsedByOIDDictionaryKPunkter, long oid);

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for DasGroup usages
        /// </summary>
        /// <param name="tidstabelUsedByDASGrupper">The tidstabel used by oid dictionary.</param>
        /// <param name="oid">The Oid.</param>
        UniLockDBResult LoadTidsTabelUsers_DASGrupper(out dbOIDDictionary tidstabelUsedByDASGrupper, long oid);

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for TimeTable usages
        /// </summary>
        /// <param name="tidstabelUsedByTidstabel">The tidstabel UsedByTidstabel info.</param>
        /// <param name="oid">The Oid.</param>
        UniLockDBResult LoadTidsTabelUsers_Tidstabeller(out dbOIDDictionary tidstabelUsedByTidstabel, long oid);

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for Area usages
        /// </summary>
        /// <param name="areasUsingTimeTable">The tidstabel used by oid dictionary of areas using the time table.</param>
        /// <param name="timetableOid">The Oid.</param>
        UniLockDBResult LoadTidsTabelUsers_Area(out dbOIDDictionary areasUsingTimeTable, long timetableOid);

   
        /// <summary>
        /// Saves the tids periode.
        /// </summary>
        /// <param name="tidsPeriode">The tids periode.</param>
        UniLockDBResult SaveTidsPeriode(dbTidsPeriode tidsPeriode);

        /// <summary>
        /// Saves all tids perioder.
        /// </summary>
        /// <param name="tidsPeriodeList">The tids periode list.</param>
        UniLockDBResult SaveAllTidsPerioder(List<dbTidsPeriode> tidsPeriodeList);

        /// <summary>
        /// Loads all tids perioder.
        /// </summary>
        /// <param name="tidsPerioder">All tids perioder.</param>
        /// <param name="tabelID">The tid tabel ID.</param>
        UniLockDBResult LoadAllTidsPerioder(out List<dbTidsPeriode> tidsPerioder, long tabelID);

        /// <summary>
        /// Deletes the tids periode.
        /// </summary>
        /// <param name="tidsPeriode">The tids periode.</param>
        UniLockDBResult DeleteTidsPeriode(dbTidsPeriode tidsPeriode);

        /// <summary>
        /// Saves the tidstabel undtagelse.
        /// </summary>
        /// <param name="tidstabelUndtagelse">The tidstabel undtagelse.</param>
        UniLockDBResult SaveTidstabelUndtagelse(dbTidstabelUndtagelse tidstabelUndtagelse);

        /// <summary>
        /// Loads all tidstabel undtagelser.
        /// </summary>
        /// <param name="tidstabelUndtagelser">The tidstabel undtagelser.</param>
        /// <param name="tabelID">The tabel ID.</param>
        UniLockDBResult LoadAllTidstabelUndtagelser(out List<dbTidstabelUndtagelse> tidstabelUndtagelser, long tabelID);

        /// <summary>
        /// Deletes the tidstabel undtagelse.
        /// </summary>
        /// <param name="tidstabelUndtagelse">The tidstabel undtagelse.</param>
        UniLockDBResult DeleteTidstabelUndtagelse(dbTidstabelUndtagelse tidstabelUndtagelse);

        /// <summary>
        /// Saves the exception list of an owner.
        /// </summary>
        /// <param name="exceptions">The exceptions.</param>
        /// <param name="ownerOid">The owner oid.</param>
        UniLockDBResult SaveExceptionList(List<dbException> exceptions, long ownerOid);

        /// <summary>
        /// Deletes the exception list of an owner.
        /// </summary>
        /// <param name="exceptions">The exceptions.</param>
        /// <param name="ownerOid">The owner oid.</param>
        UniLockDBResult DeleteExceptionList(List<dbException> exceptions, long ownerOid);

        /// <summary>
        /// Loads the time table exceptions of an owner.
        /// </summary>
        /// <param name="ownerOid">The owner oid.</param>
        /// <param name="ownerPriority">The owner priority.</param>
        /// <param name="exceptionList">The exception list container.</param>
        UniLockDBResult LoadTimeTableExceptions(long ownerOid, int ownerPriority, out ExceptionPeriodsContainer exceptionList);

        /// <summary>
        /// Loads the control points that use a specified exception.
        /// </summary>
        /// <param name="exceptionOID">The exception oid.</param>
        /// <param name="controlPoints">The control points.</param>
        UniLockDBResult LoadControlPointsUsingException(long exceptionOID, out dbOIDDictionary controlPoints);

        #endregion

        #region Securitylevel

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for ControlPoint usages
        /// </summary>
        /// <param name="sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter">The sikkerhedsniveau tidstabel used by oid dictionary.</param>
        /// <param name="oid">The Oid.</param>
        /// <param name="includeIndirect"></param>
        /// <returns></returns>
        UniLockDBResult LoadSikkerhedsniveauTidstabelUsers_KPunkter(out dbOIDDictionary sikkerhedsniveauTidstabelUsedByOIDDictionaryKPunkter, long oid, bool includeIndirect);

        /// <summary>
        /// Finds and loads a dictionary of DbOIDs (key) and associated Names(Value) for SecuritylevelTimetable usages
        /// </summary>
        /// <param name="sikkerhedsniveauTidstabellerUsedBySikkerhedsniveauTidstabeller">The sikkerhedsniveau tidstabel UsedBy sikkerhedsniveau tidstabeller.</param>
        /// <param name="oid">The Oid.</param>
        /// <returns></returns>
        UniLockDBResult LoadSikkerhedsniveauTidstabelUsers_SikkerhedsniveauTidstabeller(out dbOIDDictionary sikkerhedsniveauTidstabellerUsedBySikkerhedsniveauTidstabeller, long oid);

        /// <summary>
        /// Saves the sikkerhedsniveau skift.
        /// </summary>
        /// <param name="niveauSkift">The niveau skift.</param>
        UniLockDBResult SaveSikkerhedsniveauSkift(dbSikkerhedsniveauSkift niveauSkift);

        /// <summary>
        /// Saves all sikkerhedsniveau skift.
        /// </summary>
        /// <param name="niveauSkiftList">The niveau skift list.</param>
        UniLockDBResult SaveAllSikkerhedsniveauSkift(List<dbSikkerhedsniveauSkift> niveauSkiftList);

        /// <summary>
        /// Loads all sikkerhedsniveau skift.
        /// </summary>
        /// <param name="niveauSkift">All the niveau skift.</param>
        /// <param name="tabelID">The tabel ID.</param>
        /// <returns></returns>
        UniLockDBResult LoadAllSikkerhedsniveauSkift(out List<dbSikkerhedsniveauSkift> niveauSkift, long tabelID);

        /// <summary>
        /// Deletes the sikkerhedsniveau skift.
        /// </summary>
        /// <param name="niveauSkift">The niveau skift.</param>
        /// <returns></returns>
        UniLockDBResult DeleteSikkerhedsniveauSkift(dbSikkerhedsniveauSkift niveauSkift);

        #endregion

        #region SharedExceptionPeriods

        /// <summary>
        /// Loads the Timetables that use a specified SharedException Period.
        /// </summary>
        /// <param name="sharedExceptionPeriodOid">The SharedException Period oid.</param>
        /// <param name="usedByTimetables">The list of timetables.</param>
        UniLockDBResult LoadTimetablesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedByTimetables);

        /// <summary>
        /// Loads the Timetables that use a specified SharedException Period.
        /// </summary>
        /// <param name="sharedExceptionPeriodOid">The SharedException Period oid.</param>
        /// <param name="usedBySecuritylevelTimetable">The list of securitylevel timetables.</param>
        UniLockDBResult LoadSecuritylevelTimetablesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedBySecuritylevelTimetable);

        /// <summary>
        /// Loads the DataExchanges that use a specified SharedException Period.
        /// </summary>
        /// <param name="sharedExceptionPeriodOid">The SharedException Period oid.</param>
        /// <param name="exchangeType">Type of the exchange.</param>
        /// <param name="usedByDataExchange">Data exchange</param>
        UniLockDBResult LoadDataExchangesUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange);

        /// <summary>
        /// Loads the Persons that use a specified SharedException Period.
        /// </summary>
        /// <param name="sharedExceptionPeriodOid">The SharedException Period oid.</param>
        /// <param name="usedByPersons">The list of persons.</param>
        UniLockDBResult LoadPersonsUsingSharedExceptionPeriod(long sharedExceptionPeriodOid, out dbOIDDictionary usedByPersons);

        #endregion

        #region EffektivAdgangsRettighed

        /// <summary>
        /// Loads the calculated effective access rights for given control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="calculatedEffectiveRights">The list of calculated effective access rights.</param>
        UniLockDBResult LoadCalculatedEffectiveAccessRightsForControlPoint(long controlPointOid, out List<dbEffektivAdgangsRettighed> calculatedEffectiveRights);

        /// <summary>
        /// Loads the calculated effective access rights for given person.
        /// </summary>
        /// <param name="personOid">The person oid.</param>
        /// <param name="effectiveAccessRights">The list of calculated effective access rights.</param>
        UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights);

        #endregion

        #region Calendar

        /// <summary>
        /// Saves all kalender perioder.
        /// </summary>
        /// <param name="kalenderPeriodeList">The kalender periode list.</param>
        UniLockDBResult SaveAllKalenderPerioder(List<dbKalenderPeriode> kalenderPeriodeList);

        /// <summary>
        /// Loads all kalender perioder.
        /// </summary>
        /// <param name="kalenderPeriodeList">All the kalender perioder.</param>
        /// <param name="tabelID">The tabel ID.</param>
        UniLockDBResult LoadAllKalenderPerioder(out List<dbKalenderPeriode> kalenderPeriodeList, long tabelID);

        /// <summary>
        /// Loads kalender perioder.
        /// </summary>
        /// <param name="kalenderPeriodeList">The kalender periode list.</param>
        /// <param name="tabelID">The tabel ID.</param>
        /// <param name="periodStart">The start day to match.</param>
        /// <param name="periodEnd">The end day to match.</param>
        UniLockDBResult LoadKalenderPerioder(out List<dbKalenderPeriode> kalenderPeriodeList, long tabelID, DateTime periodStart, DateTime periodEnd);

        #endregion

        #region DbLokalitetsNummer

        /// <summary>
        /// Deletes the locality number. 
        /// </summary>
        /// <param name="localityOrKPunktOID">The locality oid or control point oid to which the number is attached. Must be a valid oid of type Lokalitet or KPunkt</param>  
        /// <param name="objectType">Must be Lokalitet or KPunkt for deletion of specific lokalitetsnummer.
        /// Otherwise all locality numbers are deleted in the localityOrKPunktOID chain, if type is for example 
        /// Person then all Lokalitets and KPunkts in the chain are deleted. Pass in All type to indicate a full deletion
        /// Omit database search the localityOrKPunktOID chain is ignored and all locality numbers are deleted.</param>
        /// <param name="objectNumberOrOID">If set (not set to -1) is used with ObjectType to indicate what locality number to 
        /// delete. The first oid matching objecttype and this number is deleted.</param>
        /// <returns></returns>
        UniLockDBResult DeleteLocalityNumber(long localityOrKPunktOID, UniLockObjectType objectType, long objectNumberOrOID);

        /// <summary>
        /// Saves the lokalitets nummer to the DataDb. 
        /// </summary>
        /// <param name="lokalitetsNummer">The lokalitets nummer to save on database.</param>
        /// <returns></returns>
        UniLockDBResult SaveLokalitetsNumre(dbLokalitetsNummer lokalitetsNummer);

        /// <summary>
        /// Loads the DataDB LokalitetsNummers.
        /// </summary>
        /// <param name="kalenderPeriodeList">Returns the list of lokalitetsnummers in the database.</param>
        /// <param name="localityOid">The locality OID used to filter the lokalitetsnummers. A value of -1 will load all numbers.</param>
        /// <returns></returns>
        UniLockDBResult LoadLokalitetsNumre(out List<dbLokalitetsNummer> kalenderPeriodeList, long localityOid);
        
        /// <summary>
        /// Adjusts the number of locality numbers resetting the not connected locality numbers to null.
        /// This is used as a method to get the checkin on the door to create a new locality number each time a new locality is made. 
        /// </summary>
        UniLockDBResult ReleaseUnusedDasGroupLocalityNumbers();

        #endregion

        #region Operator

        /// <summary>
        /// Loads the Datachanges Using Operator Group.
        /// </summary>
        /// <param name="usedByDataExchange">The list of Datachanges.</param>
        /// <param name="oid">The operator oid.</param>
        /// <param name="exchangeType">The exchange type.</param>
        UniLockDBResult LoadDataExchangesUsingOperatorGroup(out dbOIDDictionary usedByDataExchange, long oid, DataExchangeType exchangeType);

        #endregion

        #region License

        /// <summary>
        /// Saves the license.
        /// </summary>
        /// <param name="license">The license object.</param>
        /// <returns></returns>
        UniLockDBResult SaveLicense(dbLicense license);

        /// <summary>
        /// Loads the license.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <param name="licenseNumber">The license number to use for lookup.</param>
        /// <param name="licenseKey">The license key to use for lookup.</param>
        /// <returns></returns>
        UniLockDBResult LoadLicense(out dbLicense license, int licenseNumber = -1, int licenseKey = -1);

        #endregion

        #region PersonGroups

        /// <summary>
        /// Loads the person direct access rights.
        /// </summary>
        /// <param name="accessRights">The access rights.</param>
        /// <param name="groupOID">The Person group oid.</param>
        /// <returns></returns>
        UniLockDBResult LoadPersonDirectAccessRights(long groupOID, out List<dbPersonDirectAccessRight> accessRights);

        #endregion

        #region KPunkt

        /// <summary>
        /// Loads the person groups used by control point. Group is accessed indirectly through dasgroups, if direct flag is set.
        /// </summary>
        /// <param name="accessRights">The access rights.</param>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <returns></returns>
        UniLockDBResult LoadGroupsUsedByKPunkt(long controlPointOid, out List<dbGroupControlPointAccessRight> accessRights);

        /// <summary>
        /// Finds a list of persons with direct access to the keypoint.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="personsWithDirectAccess">The list of persons with direct access to the control point.</param>
        UniLockDBResult GetPersonsWithDirectAccess(long controlPointOid, out List<dbPersonsAccessInfo> personsWithDirectAccess);

        /// <summary>
        /// Gets the items with time tables related to control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="dasType">Relevant time tables to check for.</param>
        /// <param name="timetableRelatedObjects">The timetable related objects.</param>
        /// <returns></returns>
        UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(long controlPointOid, DASType dasType, out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects);

        /// <summary>
        /// Gets the timetables used by control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="timetableOIDList">The timetable oid list.</param>
        /// <returns></returns>
        UniLockDBResult GetTimetablesUsedByControlPoint(long controlPointOid, out HashSet<long> timetableOIDList);

        #endregion

        #region Adgangsrettigheder

        /// <summary>
        /// Removes all adgangsrettigheder for a given person gruppe.
        /// </summary>
        /// <param name="groupOID">The group oid.</param>
        /// <returns></returns>
        UniLockDBResult DeleteAdgangsrettighederForGroup(long groupOID);

        /// <summary>
        /// Deletes the k punkt access list from group.
        /// </summary>
        /// <param name="controlPointAccessList">The control point access list.</param>
        /// <returns></returns>
        UniLockDBResult DeleteKPunktAccessListFromGroup(List<dbGroupControlPointAccessRight> controlPointAccessList);

        #endregion

        #region General

        /// <summary>
        /// Loads the person groups in order of defined OIDS.
        /// </summary>
        /// <param name="personGruppeList">The person gruppe list.</param>
        /// <param name="listID">The list ID.</param>
        /// <returns></returns>
        UniLockDBResult LoadPersonGrupperSorted(out List<dbPersonGruppe> personGruppeList, long listID);

        /// <summary>
        /// Loads the data exchanges using person group.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="exchangeType">Type of the exchange.</param>
        /// <param name="usedByDataExchange">The list of DataExchange channels.</param>
        UniLockDBResult LoadDataExchangesUsingPersonGroup(long oid, DataExchangeType exchangeType, out dbOIDDictionary usedByDataExchange);

        #endregion

        #region GroupAccessRightValidityPeriods

        /// <summary>
        /// Loads all group access rights validity periods.
        /// </summary>
        /// <param name="groupAccessRightsValidityPeriods">The group access rights validity periods.</param>
        /// <param name="personOid">The person oid.</param>
        UniLockDBResult LoadAllGroupAccessRightsValidityPeriods(out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods, long personOid);

        /// <summary>
        /// Saves all group access rights validity periods.
        /// </summary>
        /// <param name="personOid">The person oid.</param>
        /// <param name="groupAccessRightsValidityPeriods">The group access rights validity periods.</param>
        /// <returns></returns>
        UniLockDBResult SaveAllGroupAccessRightsValidityPeriods(long personOid, List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods);

        #endregion

        #region DbLokalitetsForbindelse

        /// <summary>
        /// Loads all lokalitetsforbindelse from database.
        /// </summary>
        /// <param name="connections">The objects.</param>
        /// <returns></returns>
        UniLockDBResult LoadAllLokalitetsForbindelser(out List<dbLokalitetsForbindelse> connections);

        /// <summary>
        /// Loads a single lokalitetsforbindelse from database.
        /// </summary>
        /// <param name="connection">The lokalitetsforbindelse.</param>
        /// <param name="oid">The oid.</param>
        /// <returns></returns>
        UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, long oid);

        /// <summary>
        /// Loads a single lokalitetsforbindelse from database.
        /// </summary>
        /// <param name="connection">The lokalitetsforbindelse.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        UniLockDBResult LoadLokalitetsForbindelse(out dbLokalitetsForbindelse connection, LocalityConnectionType connectionType, byte portNumber);

        /// <summary>
        /// Saves the lokalitets forbindelse.
        /// </summary>
        /// <param name="localityConnection">The lokalitetsforbindelse.</param>
        /// <param name="oid"></param>
        /// <returns></returns>
        UniLockDBResult SaveLokalitetsForbindelse(dbLokalitetsForbindelse localityConnection, out long oid);

        #endregion

        #region DbLogOpsaetning

        /// <summary>
        /// Saves the log opsætning to the database.
        /// </summary>
        /// <param name="logOpsaetning">The log opsaetning.</param>
        /// <param name="tidsTabelDictionary">Time table dictionary used to index the log settings.</param>
        /// <param name="forholdsOrdreDictionary">Relation order dictionary used to index the log settings.</param>
        /// <param name="oid">The oid of the log object.</param>
        /// <returns></returns>
        UniLockDBResult SaveLogOpsaetning(dbLogOpsaetning logOpsaetning, Dictionary<ushort, long> tidsTabelDictionary, Dictionary<ushort, long> forholdsOrdreDictionary, out long oid);

        /// <summary>
        /// Loads the log opsaetning from the database for a given object.
        /// </summary>
        /// <param name="oid">The oid of the log object.</param>
        /// <param name="logOpsaetning">The log opsaetning.</param>
        /// <param name="tidsTabelDictionary">The time table dictionary containing index versus time table oids.</param>
        /// <param name="forholdsOrdreDictionary">The relation order dictionary containing index versus relation order oids.</param>
        UniLockDBResult LoadLogOpsaetning(long oid, out dbLogOpsaetning logOpsaetning, out Dictionary<ushort, long> tidsTabelDictionary, out Dictionary<ushort, long> forholdsOrdreDictionary);

        /// <summary>
        /// Deletes the log opsaetning.
        /// </summary>
        /// <param name="oid">The log opsaetning oid.</param>
        UniLockDBResult DeleteLogOpsaetning(long oid);

        #endregion

        #region DbInputOpsaetning

        /// <summary>
        /// Loads all input opsætninger for control point.
        /// </summary>
        /// <param name="inputOpsaetninger">The input opsaetninger.</param>
        /// <param name="kpunktOid">The kpunkt oid.</param>
        UniLockDBResult LoadAllInputOpsaetningerForKPunkt(long kpunktOid, out List<dbInputOpsaetning> inputOpsaetninger);

        #endregion

        #region DbOutputOpsaetning

        /// <summary>
        /// Loads all output opsætninger for control point.
        /// </summary>
        /// <param name="outputOpsaetninger">The output opsaetninger.</param>
        /// <param name="kpunktOid">The kpunkt oid.</param>
        UniLockDBResult LoadAllOutputOpsaetningerForKPunkt(long kpunktOid, out List<dbOutputOpsaetning> outputOpsaetninger);

        #endregion

        #region DbLokalitet

        /// <summary>
        /// Searches for a Lokalitets OID, from a control point OID.
        /// </summary>
        /// <param name="kpunktOid">The control point oid.</param>  
        /// <param name="lokalitetOid">Return the Lokalitets OID.</param>  
        UniLockDBResult FindLokalitetsOIDForKPunkt(long kpunktOid, out long lokalitetOid);

        #endregion

        #region DbPersonsAccessInfo

        /// <summary>
        /// Loads the persons access information.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="limitPersons">Indicates that only PersonAccess for persons with keys is required.</param>
        /// <param name="numberOfPersons">The number of persons.</param>
        /// <param name="personAccess">The person access list.</param>
        /// <param name="keyAccess">The key access list.</param>
        UniLockDBResult LoadPersonAndKeyAccess(long controlPointOid, bool limitPersons, out int numberOfPersons, ref List<PersonAccess> personAccess, ref List<KeyAccess> keyAccess);

        /// <summary>
        /// Finds a list of persons with direct access to the keypoint.
        /// </summary>
        /// <param name="kpunktOid">The control point oid.</param>
        /// <param name="limitOnPersons">Filters the personsAccessInfo for use by the custom writer, so that only persons with access and keys is included
        /// Means persons are not duplicated and non persons are not included.</param>
        /// <param name="personsAccessInfoCount">The amount of persons with direct access to the control point.</param>
        /// <param name="personsAccessInfo">The list of persons with direct access to the control point.</param>
        UniLockDBResult FindPersonsAccessInfoForKPunkt(long kpunktOid, bool limitOnPersons, out int personsAccessInfoCount, ref List<dbPersonsAccessInfo> personsAccessInfo);

        #endregion

        #region KPunkt

        /// <summary>
        /// Loads the areas using control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="areasUsingControlPoint">The list of areas using control point.</param>
        UniLockDBResult LoadAreasUsingControlPoint(long controlPointOid, out dbOIDDictionary areasUsingControlPoint);

        /// <summary>
        /// Gets the persons with keys and access to the keypoint.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="personsWithAccess">Number of persons with keys and access to the control point.</param>
        UniLockDBResult GetPersonsWithActiveKeyAndAccessToControlpoint(long controlPointOid, out int personsWithAccess);

        /// <summary>
        /// Moves the control point to specified Lokalitet.
        /// </summary>
        /// <param name="kpunktOid">The control point oid.</param>
        /// <param name="lokalitetOid">The locality oid.</param>
        UniLockDBResult MoveKPunktToLokalitet(long kpunktOid, long lokalitetOid);

        /// <summary>
        /// Saves the control point version info.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="softwareNumber">The software number.</param>
        /// <param name="version">Software version</param>
        /// <param name="revision">Software revision.</param>
        /// <param name="palVersion">PAL version.</param>
        UniLockDBResult SaveKPunktVersionInfo(long oid, ushort softwareNumber, byte version, DateTime revision, byte palVersion);

        /// <summary>
        /// Finds the KPunkt OID associated with the locality communication controlpoint properties.
        /// The first element in the communication hierarchy is used.
        /// </summary>
        /// <param name="controlPoint">The control point.</param>
        /// <param name="controlPointOid">The control point OID.</param>
        UniLockDBResult FindKPunktFromLID(dbKPunkt controlPoint, out long controlPointOid);

        #endregion

        #region ScreenAlarms

        /// <summary>
        /// Saves the screen alarms for a control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="alarmContainer">The alarm container.</param>
        UniLockDBResult SaveScreenAlarms(long controlPointOid, ScreenAlarmContainer alarmContainer);

        /// <summary>
        /// Loads the screen alarms for a control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="alarmContainer">The alarm container.</param>
        UniLockDBResult LoadScreenAlarms(long controlPointOid, out ScreenAlarmContainer alarmContainer);

        #endregion

        #region AlarmSetup
        
        /// <summary>
        /// Saves the alarm setup.
        /// </summary>
        /// <param name="editAlarmSetup">The ConfigPropertyName alarm setup.</param>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="oid">The oid.</param>
        UniLockDBResult SaveAlarmSetup(dbAlarmSetup editAlarmSetup, long controlPointOid, out long oid);

        /// <summary>
        /// Loads the alarm setup for control point.
        /// </summary>
        /// <param name="controlPointOid">The control point oid.</param>
        /// <param name="alarmSetup">The alarm setup.</param>
        UniLockDBResult LoadAlarmSetupForKPunkt(long controlPointOid, out dbAlarmSetup alarmSetup);

        #endregion

        #region DbBaseTypeName

        /// <summary>
        /// Loads the control points that use DAS.
        /// </summary>
        /// <param name="dasUsedByKPunkter">The das used by k punkter.</param>
        /// <param name="oid">The oid.</param>
        UniLockDBResult LoadDASUsersKPunkter(out List<dbBaseTypeName> dasUsedByKPunkter, long oid);

        /// <summary>
        /// Loads the dasgroups that use or used by das.
        /// </summary>
        /// <param name="dasUses">The das uses.</param>
        /// <param name="oid">The oid.</param>
        /// <param name="underDAS">if set to <c>true</c> [under das].</param>
        UniLockDBResult LoadAllOverUnderDAS(long oid, bool underDAS, out List<dbBaseTypeName> dasUses);

        /// <summary>
        /// Loads the dasgroups that under dasgroup and over dasgroup given by the oid and return the list in overDAS and underDAS.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="overDAS">The over das.</param>
        /// <param name="underDAS">The under das.</param>
        UniLockDBResult LoadDASUsersDASGrupper(long oid, out List<dbBaseTypeName> overDAS, out List<dbBaseTypeName> underDAS);

        #endregion

        #region DASGroup

        /// <summary>
        /// Loads the das group.
        /// </summary>
        /// <param name="das">The das.</param>
        /// <param name="editAlarmSetup">The ConfigPropertyName alarm setup.</param>
        /// <param name="oid">The the oid.</param>
        UniLockDBResult LoadDASGroup(long oid, out dbDASGroup das, out dbAlarmSetup editAlarmSetup);

        /// <summary>
        /// Merges the alarm setup with KPunkt alarm setup.
        /// </summary>
        /// <param name="alarmSetup">The alarm setup.</param>
        /// <param name="kpunktAlarmSetup">The control point alarm setup.</param>
        dbAlarmSetup MergeAlarmSetupWithKPunktAlarmSetup(dbAlarmSetup alarmSetup, dbAlarmSetup kpunktAlarmSetup);

        #endregion

        #region KeyCode

        /// <summary>
        /// Change keycode for all keys on a DAS group for the control point. Only for groups, not for individual personal keys.
        /// </summary>
        /// <param name="kpunktOid">The control point oid.</param>
        UniLockDBResult ChangeKeycodeKPunkt(long kpunktOid);

        #endregion

        #region PalInput

        /// <summary>
        /// Loads the indstilling omgivelse.
        /// </summary>
        /// <param name="indstillingsOmgivelse">The indstilling omgivelse.</param>
        UniLockDBResult LoadIndstillingsOmgivelse(out dbIndstillingsOmgivelse indstillingsOmgivelse);

        #endregion

        #region Field Visibility names

        /// <summary>
        /// Saves the field visibility name.
        /// </summary>
        /// <param name="feltVisningsNavn">The felt visnings navn.</param>
        UniLockDBResult SaveFeltVisningsNavn(dbFeltVisningsNavn feltVisningsNavn);

        /// <summary>
        /// Saves all the field visibility names to Database.
        /// </summary>
        /// <param name="feltVisningsNavne">The felt visnings navne collection.</param>
        UniLockDBResult SaveAllFeltVisningsNavne(List<dbFeltVisningsNavn> feltVisningsNavne);

        /// <summary>
        /// Loads the field visibility name.
        /// </summary>
        /// <param name="feltVisningsNavn">The felt visnings navn.</param>
        /// <param name="culture">The culture.</param>
        /// <param name="feltNr">The felt nr.</param>
        UniLockDBResult LoadFeltVisningsNavn(out dbFeltVisningsNavn feltVisningsNavn, FieldNameCulture culture, int feltNr);

        /// <summary>
        /// Loads all the field visibility names collection for the desired culture or language.
        /// </summary>
        /// <param name="feltVisningsNavne">The felt visnings navne.</param>
        /// <param name="culture">The culture.</param>
        UniLockDBResult LoadAllFeltVisningsNavne(out dbFeltVisningsNavnCollection feltVisningsNavne, FieldNameCulture culture);

        /// <summary>
        /// Deletes the field visibility name.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="feltNr">The felt nr.</param>
        UniLockDBResult DeleteFeltVisningsNavn(int culture, int feltNr);

        /// <summary>
        /// Deletes all the field visibility names from Database for a given culture
        /// </summary>
        /// <param name="culture">The culture.</param>
        UniLockDBResult DeleteAllFeltVisningsNavne(int culture);

        #endregion

        #region DbPerson

        /// <summary>
        /// Finds out if the new PIN code can be set on the person or keycode be set on the key without clashing.
        /// </summary>
        /// <param name="personList">The person list if any. <paramref name="personList"/> will contain person OIDS matching and corresponding persons names if that PIN code allready exists.</param>
        /// <returns>true if it is possible to set the new PIN code or keycode without clashing, otherwise false</returns>
        bool CanMakePINCodesUnique(out Dictionary<long, string> personList);

        /// <summary>
        /// Resets all involved objects in the database when PIN codes are reset due to clashes after changing PIN code.
        /// 
        /// All database updates will be done in a transaction so that they either all succeeds or none of them gets commited.
        /// </summary>
        /// <param name="personList">The person OID list of persons with problematic PIN codes.</param>
        UniLockDBResult ResetAllPINCodes(Dictionary<long, string> personList);

        #endregion

        #region PollerUserAccount

        /// <summary>
        /// Loads the UserAccount associated with poller.
        /// </summary>
        /// <param name="pollerUserAccount">The poller UserAccount.</param>
        /// <param name="programFunction">The program function associated with the UserAccount.</param>
        UniLockDBResult LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount);

        /// <summary>
        /// Saves the poller userAccount.
        /// </summary>
        /// <param name="pollerUserAccount">The poller UserAccount.</param>
        UniLockDBResult SavePollerUserAccount(dbPollerUserAccount pollerUserAccount);

        #endregion

        #region ProgramSetup

        /// <summary>
        /// Loads the log search parameters.
        /// </summary>
        /// <param name="logSearch">The log search.</param>
        /// <param name="logSearchParameters">The log search parameters used for log searches stored in the database..</param>
        /// <param name="programSetup">The program program setup.</param>
        UniLockDBResult LoadLogSearchParameters(ref dbLogSoegning logSearch, out List<dbLogSoegeParameter> logSearchParameters, dbProgramSetup programSetup);

        /// <summary>
        /// Saves the log search parameters.
        /// </summary>
        /// <param name="programSetup">The program program setup.</param>
        /// <param name="logSearch">The log search.</param>
        /// <param name="logSearchParameters">The log search parameters.</param>
        UniLockDBResult SaveLogSearchParameters(dbProgramSetup programSetup, dbLogSoegning logSearch, List<dbLogSoegeParameter> logSearchParameters);

        #endregion

        #region DbPerson masterdata

        /// <summary>
        /// Loads the person OID from a masterdata field. Returns the first match of the given value in the index field.
        /// </summary>
        /// <param name="oid">The found person OID.</param>
        /// <param name="identificationField">The index masterdata field.</param>
        /// <param name="identificationValue">Value of the masterdata field to find.</param>
        /// <returns>UniLockDBResult</returns>
        UniLockDBResult LoadPersonOIDFromField(out long oid, PersonUniqueField identificationField, object identificationValue);

        /// <summary>
        /// Loads the person by keycode.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <param name="key">The key.</param>
        /// <param name="keyCode">The key code.</param>
        /// <param name="excludePersonOid">The person oid to exclude from search.</param>
        /// <returns>The result of the search operation.</returns>
        UniLockDBResult LoadPersonForKeycode(out dbPerson person, out dbNoegle key, uint keyCode, long? excludePersonOid = null);

        #endregion

        #region Nøgle

        /// <summary>
        /// Loads all noegler for person.
        /// </summary>
        /// <param name="noegleList">The noegle list.</param>
        /// <param name="personOid">The person oid.</param>
        UniLockDBResult LoadAllNoeglerForPerson(out List<dbNoegle> noegleList, long personOid);

        #endregion

        #region Stamdata

        /// <summary>
        /// Loads the stamdata.
        /// </summary>
        /// <param name="personOid">The person oid.</param>
        /// <param name="stamdata">The stamdata.</param>
        UniLockDBResult LoadStamdata(long personOid, out List<dbStamdata> stamdata);

        /// <summary>
        /// Saves the stamdata.
        /// </summary>
        /// <param name="personOid">The person oid.</param>
        /// <param name="stamdata">The stamdata.</param>
        UniLockDBResult SaveStamdata(long personOid, List<dbStamdata> stamdata);

        #endregion

        #region DbPerson list

        /// <summary>
        /// Loads all Person OIDs of registered Persons.
        /// </summary>
        /// <param name="persons">The persons list (OIDs).</param>
        UniLockDBResult LoadAllActivePersons(out HashSet<long> persons);

        /// <summary>
        /// Loads specific persons lite. Only loads selected masterdata field.
        /// </summary>
        /// <param name="persons">The List of persons.</param>
        /// <param name="fieldNumber">The field number for the selected masterdata field.</param>
        /// <param name="condition">The condition used to identify the required persons.</param>
        UniLockDBResult LoadLitePersons(out Dictionary<long, dbLitePerson> persons, StamdataFieldNumber fieldNumber, ISqlCondition condition = null);

        /// <summary>
        /// Loads the master data field from lite persons.
        /// </summary>
        /// <param name="masterData"></param>
        /// <param name="fieldnumber"></param>
        UniLockDBResult LoadMasterDataField(out Dictionary<long, string> masterData, StamdataFieldNumber fieldnumber);

        /// <summary>
        /// Loads the person OIDs from group access right valdity periods.
        /// </summary>
        /// <param name="personOids">The person oids.</param>
        /// <param name="operatorCreator">The operator creator oid.</param>
        /// <param name="exceptionIdentification">Used to remove from search (Typically the current person edit has not been committed to the database yet, so must be excluded).</param>
        UniLockDBResult LoadPersonOidsFromGroupAccessRightValdityPeriods(out List<long> personOids, long operatorCreator, string exceptionIdentification);

        #endregion DbPerson list

        #region DbBaseType

        /// <summary>
        /// Loads the BaseType object.
        /// </summary>
        /// <param name="oidField">Name of the oid field identifying the object.</param>
        /// <param name="objectOid">The object oid.</param>
        /// <param name="objectBaseType">Type of the object base.</param>
        UniLockDBResult LoadBaseTypeObject(string oidField, long objectOid, ref dbBaseType objectBaseType);

        /// <summary>
        /// Saves BaseType object.
        /// </summary>
        /// <param name="baseTypeObj">The baseTypeObj.</param>
        /// <param name="checkExist">if set to <c>true</c> [check exist].</param>
        UniLockDBResult SaveBaseTypeObject(dbBaseType baseTypeObj, bool checkExist);

        #endregion DbBaseType

        #region Keycode regeneration

        /// <summary>
        /// Recalculate all keycodes.
        /// </summary>
        /// <param name="useAllDigits">should all digits be used when calculating the key code. If not the CheckDigitUsage must be used.</param>
        /// <param name="personNewKeyCode">if all keycodes are regenerated, then a report should be given of which persons got new keycodes.</param>
        UniLockDBResult RecalculateAllKeycodes(bool useAllDigits, out Dictionary<long, List<dbNoegle>> personNewKeyCode);

        /// <summary>
        /// Updates the key code in database.
        /// Will not update keys with type <c>NoegleType.Blank</c> or <c>NoegleType.Static</c>
        /// </summary>
        /// <param name="personsWithNewKeyCode">The persons and their new keycodes.</param>
        void UpdateKeyCode(Dictionary<long, List<dbNoegle>> personsWithNewKeyCode);

        #endregion

        #region DbProgramSetup

        /// <summary>
        /// Saves the program setup to db without active windows.
		/// Does not update the ChangedInfo collection.
        /// </summary>
        /// <param name="programSetupOid">The program setup oid.</param>
        /// <param name="programSetup">The program setup.</param>
        UniLockDBResult SaveProgramSetup(out long programSetupOid, dbProgramSetup programSetup);

        /// <summary>
        /// Deletes the window setup for operator.
        /// </summary>
        /// <param name="operatorOID">The operator oid.</param>
        UniLockDBResult DeleteWindowsSetupForOperator(long operatorOID);

        /// <summary>
        /// Saves all sub objects inside the program setup to database (not the progrma setup object in itself).
        /// </summary>
        /// <param name="programSetup">The program setup object.</param>
        /// <param name="activeWindows">The windows linked to the program setup.</param>
        UniLockDBResult SaveActiveWindows(dbProgramSetup programSetup, List<dbAktivVindue> activeWindows);

        /// <summary>
        /// Loads the active windows.
        /// </summary>
        /// <param name="programSetup">The program setup.</param>
        /// <param name="activeWindows">The active windows.</param>
        UniLockDBResult LoadActiveWindows(dbProgramSetup programSetup, out List<dbAktivVindue> activeWindows);

        #endregion

        #region DbLogEntry

        /// <summary>
        /// Gets a list of invalid keys that have tried to enter.
        /// </summary>
        /// <param name="invalidKeys">The invalid keys list.</param>
        /// <param name="notActiveKeys">Keys not active return query results that are not active.</param>
        /// <param name="outsideValidityKeys">Keys outside validity return query results that are outside validity.</param>
        UniLockDBResult LoadInvalidKeys(out List<dbLogEntry> invalidKeys, bool notActiveKeys, bool outsideValidityKeys);

        /// <summary>
        /// Gets the oldest log entry in the logdb.
        /// </summary>
        /// <param name="date">The log entries date.</param>
        UniLockDBResult OldestLogEntry(out DateTime date);

        #endregion

        #region DataCopyServiceLib

        /// <summary>
        /// Indicates that the log database cleanup is executing.
        /// Client must set this flag to true while cleanup is executing and 
        /// set it to false when finished.
        /// </summary>
        bool LogDbCleanupExecuting
        { set; get; }

        /// <summary>
        /// Cleanup database method to delete logentries that match ids.
        /// </summary>
        /// <param name="logIds">Ids to match.</param>
        /// <returns>
        /// Database success
        /// </returns>
        UniLockDBResult LogDbCleanupDeleteLogEntriesOld(List<long> logIds);

        /// <summary>
        /// Loads the last not converted log entries to new forma.
        /// </summary>
        /// <param name="xRefLogs">The log entries.</param>
        /// <param name="max">The maximum number of entries to read.</param>
        /// <returns>
        /// Database success
        /// </returns>
        UniLockDBResult LoadLastNotConvertedLogBatch(out List<NewAndOldXRef> xRefLogs, int max = 100);


        /// <summary>
        /// Sets the LogEntry marked by the loginentry id as converted.
        /// </summary>
        /// <param name="xRefs">The id.</param>
        /// <returns>
        /// Database success
        /// </returns>
        UniLockDBResult SetxRefLogEntryAsConverted(List<NewAndOldXRef> xRefs);

        #endregion

	    #region PersistedObjects

        /// <summary>
        /// Searches the persisted u lsearch.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="searchParam">The search param.</param>
        /// <param name="searchResult">The search result.</param>
        UniLockDBResult SearchPersistedULObject(UniLockObjectType objectType, string searchParam, out dbOIDDictionary searchResult);
        /// <summary>
        /// Searches the persisted UL objects advanced.
        /// </summary>
        /// <param name="searchParam">The search parameter.</param>
        /// <param name="searchObjects">The search objects.</param>
        /// <param name="searchResult">The search result.</param>
        UniLockDBResult SearchPersistedULObjectAdvanced(Dictionary<long, string> searchParam, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult);

        #endregion

        #region idCard

        /// <summary>
        /// Saves the ID card OID to person.
        /// </summary>
        /// <param name="personOID">The person oid.</param>
        /// <param name="idCardOID">The ID card oid.</param>
        UniLockDBResult SaveIDCardOIDToPerson(long personOID, long idCardOID);
        /// <summary>
        /// Saves the ID card elements.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="idCardElements">The id card elements.</param>
        UniLockDBResult SaveIDCardElements(long oid, List<dbIDCardElement> idCardElements);
        /// <summary>
        /// Loads the ID card elements.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <param name="idCardElements">The id card elements.</param>
        UniLockDBResult LoadIDCardElements(long oid, out List<dbIDCardElement> idCardElements);

        #endregion

        #region VideoCamera

        /// <summary>
        /// Loads the video camera.
        /// </summary>
        /// <param name="videoCameraOid">The video camera oid.</param>
        /// <param name="videoCamera">The video camera.</param>
        /// <param name="loadVideoAssociations">The load video associations.</param>
        UniLockDBResult LoadVideoCamera(long videoCameraOid, out dbVideoCamera videoCamera, bool loadVideoAssociations);

        /// <summary>
        /// Loads the video cameras.
        /// </summary>
        /// <param name="videoServerOid">The video server oid.</param>
        /// <param name="videoCameras">The video cameras.</param>
        UniLockDBResult LoadVideoCameras(long videoServerOid, out List<dbVideoCamera> videoCameras);

        /// <summary>
        /// Saves the video camera.
        /// </summary>
        /// <param name="videoServerOid">The video server oid.</param>
        /// <param name="videoCamera">The video camera.</param>
        UniLockDBResult SaveVideoCamera(long videoServerOid, dbVideoCamera videoCamera);

        /// <summary>
        /// Loads the video camera control points links.
        /// </summary>
        /// <param name="searchOid">The search oid.</param>      
        /// <param name="linkedOids">The linked oids.</param>
        /// <param name="searchType">Type of the search.</param>
        UniLockDBResult LoadVideoCameraControlpointLinks(long searchOid, out List<long> linkedOids, VideoObjectLink searchType);

        #endregion

        #region Rename person objects

        /// <summary>
        /// Reports how a rename of person objects would turn out, without applying it. The result
        /// comes back through the out counters: numTotal for all persons examined, numNoNeed for
        /// those needing no change, numPossible for those that can be renamed, and numNotPossible
        /// for those that cannot. Each entry in rejectedRenames is a pair of strings for a rename
        /// that was turned down. Read the counters and the list only after checking the returned
        /// UniLockDBResult.
        /// </summary>
        UniLockDBResult ValidateNameRenaming_Persons(out int numTotal, out int numNoNeed, out int numPossible, out int numNotPossible, out List<KeyValuePair<string, string>> rejectedRenames);

        /// <summary>
        /// Carries out the renaming of person objects that ValidateNameRenaming_Persons reports on.
        /// It takes no input and returns only a UniLockDBResult, so callers wanting the counts or
        /// the rejected pairs must run the validation first.
        /// </summary>
        UniLockDBResult NameRenaming_Persons();

        #endregion

        #region UpdateActivateCaller

        /// <summary>
        /// Loads the das groups.
        /// </summary>
        /// <param name="dasGroups">The das groups.</param>
        UniLockDBResult LoadAllDASGroups(out List<dbDASGroup> dasGroups);

        #endregion

        #region IdenNumber dictionarys

        /// <summary>
        /// Gets the control point identifier number dictionary.
        /// </summary>
        /// <param name="controlPointIdDictionary">The control point IdDictionary.</param>
        UniLockDBResult GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary);

        /// <summary>
        /// Gets the control point identifier number for a controlpoint.
        /// </summary>
        /// <param name="idNumber">The identifier number.</param>
        /// <param name="oid">The control point oid.</param>
        UniLockDBResult GetControlPointIdNumberFromOid(out int idNumber, long oid);

        #endregion

        #region Area

        /// <summary>
        /// Loads the control points using area.
        /// </summary>
        /// <param name="areaOid">The area oid.</param>
        /// <param name="usedByControlpoints">The used by control points.</param>
        UniLockDBResult LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints);

        /// <summary>
        /// Loads the Das groups using area.
        /// </summary>
        /// <param name="areaOid">The area oid.</param>
        /// <param name="usedByDas">The das groups that uses the area.</param>
        UniLockDBResult LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas);

        #endregion

		#region Area group restriction

        /// <summary>
        /// Gets the local das area oid dictionary.
        /// </summary>
        /// <param name="localDasAreaOidDictionary">The local Das area oid dictionary.</param>
        UniLockDBResult GeLocalDASAreaOidDictionary(out Dictionary<long, long> localDasAreaOidDictionary);

        /// <summary>
        /// Gets the group das area oid dictionary.
        /// </summary>
        /// <param name="groupDasAreaOidDictionary">The group Das area oid dictionary.</param>
        UniLockDBResult GetGroupDASAreaOidDictionary(out Dictionary<long, long> groupDasAreaOidDictionary);

        #endregion

		#endregion
    }
}
