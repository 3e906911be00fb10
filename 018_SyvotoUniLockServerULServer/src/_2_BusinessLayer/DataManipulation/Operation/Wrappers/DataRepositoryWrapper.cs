/*
 * Wraps a data-layer repository so that each call's UniLockDBResult is checked, and any failure
 * becomes a DataManipulationException carrying persistence info. Most public methods follow the
 * same pattern. They call the data layer through the DataLayer property and build an
 * IPersistenceInfo from the result, the action, an object description and a diagnostic message.
 * They then pass a failure condition to DataManipulationException.ThrowConditional, usually at
 * Error severity. Load methods differ in whether an empty result counts as success: the ones that
 * test IsOkOrEmptyResult accept it, while those that test IsOk do not. A few private helpers fill
 * in missing person keys, sort keys, and number the periods of a timetable exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Wrappers
{
    /// <summary>
    /// Checks and converts repository results for the business layer, on top of the shared base
    /// wrapper that holds the data-layer object and system status.
    /// </summary>
    public class DataRepositoryWrapper : DataRepositoryBaseWrapper, IDataRepositoryWrapper
    {
        /// <summary>
        /// Walks the factory chain from the database factory to the operation factory's data
        /// manipulator and hands that object to the base wrapper. The DataLayer property below
        /// depends on this object also implementing IDataRepository.
        /// </summary>
        public DataRepositoryWrapper(IDatabaseFactory databaseFactory, ISystemStatus systemStatus) : base(databaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator(), systemStatus)
        {
        }

        /// <summary>
        /// Every method below reaches the data layer through this property. It casts the object
        /// held by the base wrapper with as, so the result is null when that object does not
        /// implement IDataRepository.
        /// </summary>
        private IDataRepository DataLayer
        {
            // ReSharper disable once PossibleInvalidCastException
            get { return DataLayerBase as IDataRepository; }
        }

        #region IDataRepositoryWrapper

        /// <summary>
        /// Rejects a field value that contains any character from invalidChars. The error message
        /// names the field and lists the offending characters. The check runs an extension on
        /// fieldValue itself, so the value is dereferenced before any validation result exists.
        /// </summary>
        public void ValidateInvalidChars(IPersistenceObjectInfo objectInfo, string fieldName, string fieldValue, List<char> invalidChars)
        {
            // Filled by ContainsInvalidChars with the characters found, which are then shown both
            // in the diagnostic message and in the user-facing text.
            string invalidCharsContained;
            if (fieldValue.ContainsInvalidChars(invalidChars, out invalidCharsContained))
            {
                // Unlike most methods here, this one always raises once the condition holds, with
                // the InvalidDataFields code and Error severity. The resource text is escaped with
                // DefaultEscapeSequences before string.Format inserts the field name and
                // characters.
                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.InvalidDataFields,
                                                                                 PersistenceAction.DataManipulation,
                                                                                 objectInfo,
                                                                                 PersistFactories.MessageInfo.Get("ValidateInvalidChars invalidCharsContained={0}", invalidCharsContained),
                                                                                 string.Format(UnilockResources.DATA_MANIPULATION_INFO_INVALID_CHARS.DefaultEscapeSequences(), fieldName, invalidCharsContained)),
                                                                                 FunctionFailSeverity.Error);
            }
        }

        /// <summary>
        /// Asks the UTDatabase singleton whether the table behind the object type exists in the
        /// given database. With throwExceptionOnFailed left at true, a missing table raises. With
        /// it set to false, the caller only gets the boolean back, for example false for a missing
        /// table and no exception.
        /// </summary>
        public bool VerifyTable(DatabaseType database, UniLockObjectType table, bool throwExceptionOnFailed = true)
        {
            // The object type is turned into a table name with UTDatabase.TableNameFromType. The
            // same conversion is repeated for the message below, so both always name the same
            // table.
            bool verified = UTDatabase.Instance.VerifyTable(database, UTDatabase.TableNameFromType(table), null);
            // The TableNotFound info is built on every call, even when the table exists. It is
            // only used if the condition below holds.
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.TableNotFound,
                                                                     PersistenceAction.DataManipulation,
                                                                     PersistFactories.MessageInfo.Get(UnilockResources.DATA_MANIPULATION_MESSAGE_TABLE_NOT_FOUND, UTDatabase.TableNameFromType(table)),
                                                                     PersistFactories.MessageInfo.Get("VerifyTable  database={0}  table={1}", database, table));
            // Both flags must agree before anything is raised: the caller asked for an exception
            // and verification failed.
            DataManipulationException.ThrowConditional(throwExceptionOnFailed && !verified, info, FunctionFailSeverity.Error);

            return verified;
        }

        /// <summary>
        /// Asks the data layer whether objectName is unique for the object type, passing the
        /// object's OID along with the name. Any non-OK result raises at Unacceptable severity,
        /// which is stricter than the Error level used by most methods here. Callers can use this
        /// severity to tell a name clash apart from a plain database failure.
        /// </summary>
        public void VerifyUniqueNameComplied(UniLockObjectType objectType, long objectOid, string objectName, PersistenceAction persistenceAction)
        {
            // The persistenceAction supplied by the caller, not a fixed action, is recorded in the
            // info. This way the same check can be reported as part of a save or of another
            // action.
            UniLockDBResult dbResult = DataLayer.DOMObjectUnique_Name(objectOid, objectName, objectType, null);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, persistenceAction, PersistFactories.ObjectInfo.Get(objectType, objectName),                                                                     
                                                                     PersistFactories.MessageInfo.Get("VerifyUniqueNameComplied  objectType={0}  objectOid={1}  objectName={2}", objectType, objectOid, objectName));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Unacceptable);
        }

        /// <summary>
        /// Counts stored objects of a type. The count is written straight into the caller's out
        /// variable by the data layer, and the method raises only afterwards, if the result was not
        /// OK.
        /// </summary>
        public void GetBaseTypeObjectCount(out int objectCount, UniLockObjectType objectType)
        {
            UniLockDBResult dbResult = DataLayer.NumberOfObjects(objectType, out objectCount);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("GetBaseTypeObjectCount  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Raises InvalidInputParameters at Error severity when theObject is null, labelling the
        /// failure with the given object type. For a non-nullable value type T the comparison with
        /// null is always false, so such arguments never raise.
        /// </summary>
        public void ValidateBaseTypeObjectNull<T>(T theObject, UniLockObjectType objectType)
        {
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.InvalidInputParameters, PersistenceAction.DataManipulation, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("ValidateBaseTypeObjectNull<T>  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(theObject == null, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Same null check as the overload above, but the label is typeof(T).Name. That is the
        /// static type argument, not the runtime type. For example, passing a subclass instance
        /// through T = dbBaseType is reported as "dbBaseType".
        /// </summary>
        public void ValidateBaseTypeObjectNull<T>(T theObject)
        {
            string objectType = typeof(T).Name;
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.InvalidInputParameters, PersistenceAction.DataManipulation, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("ValidateBaseTypeObjectNull<T>  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(theObject == null, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Saves a base-type object, forwarding checkExist unchanged to the data layer. The
        /// object's ObjectType is read only to build the diagnostic message, after the save
        /// attempt.
        /// </summary>
        public void SaveBaseTypeObject(dbBaseType theObject, bool checkExist = false)
        {
            UniLockDBResult dbResult = DataLayer.SaveBaseTypeObject(theObject, checkExist);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject), 
                                                                     PersistFactories.MessageInfo.Get("SaveBaseTypeObject  theObject.ObjectType={0}", theObject.ObjectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads one object by the value of a named OID column. A fresh T is created and passed by
        /// ref so that the data layer can fill or replace it. After a successful load,
        /// CastBaseTypeObject confirms that the object returned is really a T before handing it
        /// out.
        /// </summary>
        public void LoadBaseTypeObject<T>(out T theObject, string oidField, long objectOid) where T : dbBaseType, new()
        {
            // Typed as dbBaseType because the data layer's ref parameter takes the base type. That
            // is why a cast check is needed afterwards.
            dbBaseType firstMatchingObject = new T();
            UniLockDBResult dbResult = DataLayer.LoadBaseTypeObject(oidField, objectOid, ref firstMatchingObject);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectOid), PersistFactories.MessageInfo.Get("LoadBaseTypeObject<T>  oidField={0}  objectOid={1}", oidField, objectOid));
            // The load result is checked before the cast. A failed load therefore raises with the
            // load's own result code rather than IllegalTypeConversion.
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);

            // Converts the loaded object to T, or raises IllegalTypeConversion if the data layer
            // put a different subtype into the ref slot.
            CastBaseTypeObject(out theObject, firstMatchingObject, objectOid, PersistenceAction.Load);
        }

        /// <summary>
        /// Loads the first object matching a where clause and order, through LoadBaseTypeObjects.
        /// That call already raises on real failures, so the only non-OK outcome left here is an
        /// empty result. An empty result yields a new default T rather than null.
        /// </summary>
        public void LoadBaseTypeObject<T>(out T theObject, DatabaseType databaseType, UniLockObjectType objectType, string whereClause, string orderBy) where T : dbBaseType, new()
        {
            List<T> objects;
            // Indexing objects[0] on an OK result relies on OK meaning at least one row came back.
            // With orderBy, the first row is the first in that order.
            theObject = LoadBaseTypeObjects(out objects, databaseType, objectType, whereClause, orderBy).IsOk ? objects[0] : new T();
        }

        /// <summary>
        /// Loads all objects of a type, filtered and ordered by raw SQL fragments passed through to
        /// the data layer. An empty result is accepted. The result is returned so that callers can
        /// tell an empty load from a full one.
        /// </summary>
        public UniLockDBResult LoadBaseTypeObjects<T>(out List<T> objects, DatabaseType databaseType, UniLockObjectType objectType, string whereClause, string orderBy) where T : dbBaseType, new()
        {
            List<dbBaseType> objectList;
            UniLockDBResult dbResult = DataLayer.LoadAllBaseTypeObjects(out objectList, databaseType, objectType, whereClause, orderBy);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("LoadBaseTypeObjects<T>  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);

            // A null list from the data layer becomes an empty list, so callers never receive
            // null. Cast<T> is evaluated by ToList here and throws InvalidCastException if any
            // element is not a T.
            objects = objectList != null ? objectList.Cast<T>().ToList() : new List<T>();
            return dbResult;
        }

        /// <summary>
        /// Converts a base-type object to T with as. It reports failure only when a non-null source
        /// could not be cast. A null source counts as OK and yields a null castedObject.
        /// </summary>
        public void CastBaseTypeObject<T>(out T castedObject, dbBaseType sourceObject, long objectOid, PersistenceAction persistenceAction) where T : dbBaseType
        {
            castedObject = sourceObject as T;
            // Example: a non-null source of another subclass gives IllegalTypeConversion, while a
            // null source gives OK with null output.
            UniLockDBResult dbResult = castedObject == null && sourceObject != null ? UniLockDBResult.IllegalTypeConversion : UniLockDBResult.OK;
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, persistenceAction, PersistFactories.ObjectInfo.Get(objectOid), PersistFactories.MessageInfo.Get("CastBaseTypeObject<T>  objectOid={0}", objectOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Deletes objects of a type matching a raw where clause in the chosen database. Any non-OK
        /// result raises, so deleting zero rows is fine only if the data layer reports that as OK.
        /// </summary>
        public void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string whereClause)
        {
            UniLockDBResult dbResult = DataLayer.DeleteBaseTypeObjects(databaseType, objectType, whereClause);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Delete, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("DeleteBaseTypeObjects  objectType={0}  whereClause={1}", objectType, whereClause));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Builds an equality condition on one field with SqlCompareCondition.Equals and passes its
        /// string form as the where clause to the overload above.
        /// </summary>
        public void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string identificationField, object identificationValue)
        {
            ISqlCondition whereCondition = SqlCompareCondition.Equals(identificationField, identificationValue);
            DeleteBaseTypeObjects(databaseType, objectType, whereCondition.ToString());
        }

        /// <summary>
        /// Convenience overload that always targets DatabaseType.SqlServer.
        /// </summary>
        public void DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField, object identificationValue)
        {
            DeleteBaseTypeObjects(DatabaseType.SqlServer, objectType, identificationField, identificationValue);
        }
        /// <summary>
        /// Passes no where clause at all for the object type on SQL Server. How the data layer
        /// treats a null clause decides how many rows go.
        /// </summary>
        public void DeleteAllBaseTypeObjects(UniLockObjectType objectType)
        {
            DeleteBaseTypeObjects(DatabaseType.SqlServer, objectType, null);
        }
        /// <summary>
        /// Resolves an object's OID from one of three identifiers. The choice is made by the
        /// uniqueField tag together with the runtime type of identificationField. An OID needs no
        /// database call. A name or Guid is looked up for the given object type, and a failed
        /// lookup raises.
        /// </summary>
        public void GetBaseTypeIdObjectOid(out long objectOid, UniLockObjectType objectType, object identificationField, DaoUniqueField uniqueField)
        {
            // Both tag and type must match. For example, OID with a boxed int 42 fails the long
            // test and reaches the ArgumentException, while OID with 42L returns 42 directly.
            if (uniqueField == DaoUniqueField.OID && identificationField is long)
            {
                // The long value is used directly as the OID.
                objectOid = (long)identificationField;
            }
            else if (uniqueField == DaoUniqueField.Name && identificationField is string)
            {
                // Name lookups are scoped to objectType, so the same name under another type is
                // not found here.
                UniLockDBResult dbResult = DataLayer.GetDomOIDFromName((string)identificationField, objectType, out objectOid);
                IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectOid  objectType={0}  uniqueField={1}  identificationField={2}", objectType, uniqueField, identificationField));
                DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
            }
            else if (uniqueField == DaoUniqueField.Guid && identificationField is Guid)
            {
                // Guid lookups are likewise scoped to objectType.
                UniLockDBResult dbResult = DataLayer.GetDomOIDFromGuid((Guid)identificationField, objectType, out objectOid);
                IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectOid  objectType={0}  uniqueField={1}  identificationField={2}", objectType, uniqueField, identificationField));
                DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
            }
            else
            {
                // Reached for any unsupported tag, or for a tag whose value has the wrong runtime
                // type, including a null identificationField.
                throw new ArgumentException("Unsupported IdentificationField value");
            }
        }

        /// <summary>
        /// Loads the OID dictionary for a type. It also raises when the data layer returns OK but
        /// the dictionary's Elements collection is null. Callers can therefore iterate Elements
        /// without a null check.
        /// </summary>
        public void GetBaseTypeIdObjectOids(out dbOIDDictionary oidDictionary, UniLockObjectType objectType)
        {
            UniLockDBResult dbResult = DataLayer.GetOIDDictionary(out oidDictionary, objectType);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectOids  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk || oidDictionary.Elements == null, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads a Guid-to-string dictionary for a type, treating a null dictionary as failure even
        /// when the result is OK.
        /// </summary>
        public void GetBaseTypeIdObjectGuids(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType)
        {
            UniLockDBResult dbResult = DataLayer.GetGuidDictionary(out guidDictionary, objectType);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectGuids  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk || guidDictionary == null, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads the identifier list for a type, treating a null sequence as failure. The
        /// diagnostic message reuses the GetBaseTypeIdObjectGuids label.
        /// </summary>
        public void GetBaseTypeIdObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            UniLockDBResult dbResult = DataLayer.GetIdentifierList(out identifierList, objectType);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectGuids  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk || identifierList == null, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Looks up an object's name from its OID alone. The object type is first derived from the
        /// OID with UniLockOID.GetTypeFromOID.
        /// </summary>
        public void GetBaseTypeIdObjectNameFromOid(out string objectName, long objectOid)
        {
            UniLockObjectType objectType = UniLockOID.GetTypeFromOID(objectOid);
            UniLockDBResult dbResult = DataLayer.GetDomNameFromOID(objectOid, objectType, out objectName);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectOid),                                                                     
                                                                     PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectNameFromOid  objectOid={0}  objectType={1}", objectOid, objectType));
            // Only a result exactly equal to UniLockDBResult.Error raises. Other non-OK results,
            // such as a missing row, return normally and leave objectName as the data layer set
            // it. Callers must not assume a name was found.
            DataManipulationException.ThrowConditional(dbResult == UniLockDBResult.Error, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Deletes one ID-typed object by OID and raises on any non-OK result.
        /// </summary>
        public void DeleteBaseTypeIdObject(long objectOid)
        {
            UniLockDBResult dbResult = DataLayer.DeleteBaseTypeIdObject(objectOid);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Delete, PersistFactories.ObjectInfo.Get(objectOid), PersistFactories.MessageInfo.Get("DeleteBaseTypeIdObject  objectOid={0}", objectOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Saves an ID-typed object and returns the OID the object holds after the data layer has
        /// run. No OID is written back in this method, so the returned value is whatever the save
        /// left in theObject.OID.
        /// </summary>
        public long SaveBaseTypeIdObject(dbBaseTypeID theObject)
        {
            UniLockDBResult dbResult = DataLayer.SaveBaseTypeIdObject(theObject);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject), PersistFactories.MessageInfo.Get("SaveBaseTypeIdObject  theObject.ObjectType={0}", theObject.ObjectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
            return theObject.OID;
        }

        /// <summary>
        /// Saves a DOM object, optionally asking the data layer to check uniqueness. On success the
        /// new or existing OID from the data layer is written into theObject.OID and returned. On
        /// failure nothing is written back.
        /// </summary>
        public long SaveBaseTypeDomObject(dbBaseTypeDOM theObject, UniLockObjectType objectType, bool checkUnique = false)
        {
            long objectOid;
            UniLockDBResult dbResult = DataLayer.SaveDomObject(theObject, objectType, out objectOid, checkUnique);
            // The message is built with string interpolation, so it contains no format
            // placeholders, and MessageInfo.Get gets no extra arguments.
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject), PersistFactories.MessageInfo.Get($"SaveBaseTypeDomObject  objectType={objectType}  theObject.Name={theObject.ObjectName}"));
            if (!dbResult.IsOk)
            {
                FunctionFailSeverity failSeverity = FunctionFailSeverity.Error;
                // A duplicate entry is raised at Unacceptable severity and every other failure at
                // Error. This lets callers handle name or key clashes separately from database
                // faults.
                if (dbResult.Result == UniLockDBResultEnums.DuplicateEntryNotAllowed)
                {
                    failSeverity = FunctionFailSeverity.Unacceptable;
                }
                DataManipulationException.Throw(info, failSeverity);
            }

            theObject.OID = objectOid;
            return theObject.OID;
        }

        /// <summary>
        /// Saves a list of DOM objects of one type in a single data-layer call and returns the OIDs
        /// it reports. The OIDs are not copied back into the objects, so callers that need them
        /// must pair the array with the list themselves.
        /// </summary>
        public long[] SaveBaseTypeDomObjects<T>(List<T> objects, UniLockObjectType objectType, bool checkUnique = false) where T : dbBaseTypeDOM
        {
            long[] objectOids;
            // Cast and ToList build a new list of the base type for the data layer. The caller's
            // typed list is not handed over as-is.
            UniLockDBResult dbResult = DataLayer.SaveDomObjects(objects.Cast<dbBaseTypeDOM>().ToList(), objectType, out objectOids, checkUnique);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("SaveBaseTypeDomObjects  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
            return objectOids;
        }

        /// <summary>
        /// Saves a DOM object and then checks that the OID it ended up with matches the caller's
        /// expected objectOid. A mismatch raises at Unacceptable severity after the save has
        /// already gone through. For example, expecting 100 and getting 101 back raises rather than
        /// returning 101.
        /// </summary>
        public long SaveBaseTypeDomObjectAndValidateOid(dbBaseTypeDOM theObject, UniLockObjectType objectType, long objectOid, bool checkUnique = false)
        {
            SaveBaseTypeDomObject(theObject, objectType, checkUnique);
            // IsDifferentOID decides the mismatch on the object's side, after
            // SaveBaseTypeDomObject has written the saved OID into it.
            if (theObject.IsDifferentOID(objectOid))
            {
                IPersistenceInfo info = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.OIDNotMatching, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject), PersistFactories.MessageInfo.Get("SaveBaseTypeDomObjectAndValidateOid  objectOid={0}  theObject.OID={1}", objectOid, theObject.OID));
                // For control points the mismatch is reported as OIDNotMatching. ThrowConditional
                // raises here in that case, so the code below runs only for other types.
                DataManipulationException.ThrowConditional(objectType == UniLockObjectType.ControlPoint, info, FunctionFailSeverity.Unacceptable);
                info = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.InconsistentBatabase, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject), PersistFactories.MessageInfo.Get("SaveBaseTypeDomObjectAndValidateOid  objectOid={0}  theObject.OID={1}", objectOid, theObject.OID));
                // Every non-control-point mismatch is reported as an inconsistent database, also
                // at Unacceptable severity.
                DataManipulationException.Throw(info, FunctionFailSeverity.Unacceptable);
            }
            return theObject.OID;
        }

        /// <summary>
        /// Loads one DOM object by OID and type, raises on any non-OK result including an empty
        /// one, and then checks that the object is really a T.
        /// </summary>
        public void LoadBaseTypeDomObject<T>(out T theObject, UniLockObjectType objectType, long objectOid) where T : dbBaseTypeDOM
        {
            dbBaseTypeDOM firstObject;
            UniLockDBResult dbResult = DataLayer.LoadDomObject(out firstObject, objectOid, objectType);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectOid), PersistFactories.MessageInfo.Get("LoadBaseTypeDomObject<T>  objectType={0}  objectOid={1}", objectType, objectOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);

            CastBaseTypeObject(out theObject, firstObject, objectOid, PersistenceAction.Load);
        }

        /// <summary>
        /// Loads all DOM objects of a type, optionally filtered by a raw where clause. An empty
        /// result is accepted and always yields a non-null list. The result is returned so callers
        /// can tell empty apart from found.
        /// </summary>
        public UniLockDBResult LoadBaseTypeDomObjects<T>(out List<T> objects, UniLockObjectType objectType, string whereClause = null) where T : dbBaseTypeDOM
        {
            List<dbBaseTypeDOM> objectList;
            UniLockDBResult dbResult = DataLayer.LoadAllDomObjects(out objectList, objectType, whereClause);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get("LoadBaseTypeDomObjects<T>  objectType={0}", objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
            // Cast<T> is evaluated by ToList, so an element that is not a T throws
            // InvalidCastException here rather than later.
            objects = objectList != null ? objectList.Cast<T>().ToList() : null;
            // Replaces a null list, which only occurs when the data layer returned none, with an
            // empty one.
            if (objects == null)
            {
                objects = new List<T>();
            }
            return dbResult;
        }

        /// <summary>
        /// Loads every DOM object of the type and, if any exist, puts the first into theObject.
        /// Because the parameter is by ref, the caller's existing value is kept when nothing is
        /// found. A real load failure still raises.
        /// </summary>
        public void LoadFirstIfFoundBaseTypeDomObject<T>(ref T theObject, UniLockObjectType objectType) where T : dbBaseTypeDOM
        {
            List<T> objects;
            // ReSharper disable once RedundantArgumentDefaultValue
            LoadBaseTypeDomObjects(out objects, objectType, null);
            if (objects.Count > 0)
            {
                theObject = objects[0];
            }
        }

        /// <summary>
        /// Loads the control-point dictionary keyed by long with int values, and raises on a non-OK
        /// result or a null dictionary. The diagnostic message reuses the GetBaseTypeIdObjectOids
        /// label with the ControlPoint type.
        /// </summary>
        public void GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary)
        {
            UniLockDBResult dbResult = DataLayer.GetControlPointIdNumberDictionary(out controlPointIdDictionary);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.ControlPoint), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectOids  objectType={0}", UniLockObjectType.ControlPoint));
            DataManipulationException.ThrowConditional(!dbResult.IsOk || controlPointIdDictionary == null, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Reads the int id number stored for one control-point OID. Any non-OK result raises.
        /// </summary>
        public void GetControlPointIdNumberFromOid(out int idNumber, long oid)
        {
            UniLockDBResult dbResult = DataLayer.GetControlPointIdNumberFromOid(out idNumber, oid);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.ControlPoint), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectOids  objectType={0}", UniLockObjectType.ControlPoint));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Links an object to a department through a dbAfdelingsListe record. The record's
        /// constructor takes the object OID first and the department OID second, the reverse of
        /// this method's parameter order. Failures are reported against UnitionArea.
        /// </summary>
        public void SaveDepartment(long departmentOid, long objectOid)
        {
            UniLockDBResult dbResult = DataLayer.SaveAfdeling(new dbAfdelingsListe(objectOid, departmentOid));
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.UnitionArea), PersistFactories.MessageInfo.Get("SaveDepartment  objectOid={0}  departmentOid={1}", objectOid, departmentOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Reads the department OID linked to an object. Unlike most lookups, an empty result is
        /// treated as failure, because the check is on IsOk.
        /// </summary>
        public void LoadDepartment(out long departmentOid, long objectOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadAfdeling(objectOid, out departmentOid);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.UnitionArea), PersistFactories.MessageInfo.Get("LoadDepartment  objectOid={0}", objectOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);

        }

        /// <summary>
        /// Saves an alarm setup for a control point and returns the alarm setup OID reported by the
        /// data layer. The dbAlarmSetup object itself is not updated with that OID here.
        /// </summary>
        public long SaveAlarmSetup(dbAlarmSetup alarmSetup, long controlpointOid)
        {
            long alarmSetupOid;
            UniLockDBResult dbResult = DataLayer.SaveAlarmSetup(alarmSetup, controlpointOid, out alarmSetupOid);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.AlarmSetup), PersistFactories.MessageInfo.Get("SaveAlarmSetup  controlpointOid={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
            return alarmSetupOid;
        }

        /// <summary>
        /// Loads the alarm setup of one control point. A control point with no setup fails the IsOk
        /// check and raises.
        /// </summary>
        public void LoadAlarmSetup(out dbAlarmSetup alarmSetup, long controlpointOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadAlarmSetupForKPunkt(controlpointOid, out alarmSetup);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.AlarmSetup), PersistFactories.MessageInfo.Get("LoadAlarmSetup  controlpointOid={0}", controlpointOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Collects the data exchanges of one exchange type that reference a person group. An empty
        /// result is accepted, so "not used anywhere" comes back as a normal return.
        /// </summary>
        public void LoadDataExchangesUsingPersonGroup(out dbOIDDictionary usedBy, long personGroupOid, DataExchangeType exchangeType)
        {
            UniLockDBResult dbResult = DataLayer.LoadDataExchangesUsingPersonGroup(personGroupOid, exchangeType, out usedBy);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(personGroupOid), PersistFactories.MessageInfo.Get("LoadDataExchangesUsingPersonGroup  personGroupOid={0}", personGroupOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads a person's direct access rights, accepting an empty result, and returns the
        /// data-layer result. The diagnostic label says LoadGroupOrPersonDirectAccessRights
        /// although only a person OID is passed.
        /// </summary>
        public UniLockDBResult LoadPersonDirectAccessRights(out List<dbPersonDirectAccessRight> accessRights, long objectOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadPersonDirectAccessRights(objectOid, out accessRights);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.AccessUser), PersistFactories.MessageInfo.Get("LoadGroupOrPersonDirectAccessRights  objectOid={0}", objectOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
            return dbResult;
        }

        /// <summary>
        /// Calls the same data-layer method as LoadCalculatedEffectiveAccessRightsForPerson below.
        /// The only differences are the parameter order and the diagnostic label.
        /// </summary>
        public UniLockDBResult LoadAllEffectiveAccessRights(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            UniLockDBResult dbResult = DataLayer.LoadCalculatedEffectiveAccessRightsForPerson(personOid, out effectiveAccessRights);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.EffectiveAccessRights), PersistFactories.MessageInfo.Get("LoadAllEffectiveAccessRights  personOID={0}", personOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
            return dbResult;
        }

        /// <summary>
        /// Loads the calculated effective access rights for one person. An empty list is accepted,
        /// and the result is returned so callers can see whether any rights exist.
        /// </summary>
        public UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            UniLockDBResult dbResult = DataLayer.LoadCalculatedEffectiveAccessRightsForPerson(personOid, out effectiveAccessRights);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.EffectiveAccessRights), PersistFactories.MessageInfo.Get("LoadCalculatedEffectiveAccessRightsForPerson  personOID={0}", personOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
            return dbResult;
        }

        /// <summary>
        /// Loads the raw master-data rows for a person, accepting an empty result.
        /// </summary>
        public UniLockDBResult LoadMasterDataForPerson(out List<dbStamdata> masterData, long personOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadStamdata(personOid, out masterData);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.AccessUserMasterData), PersistFactories.MessageInfo.Get("LoadMasterDataForPerson  personOid={0}", personOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
            return dbResult;
        }

        /// <summary>
        /// Builds an LDPersonMasterData from the raw rows loaded by the overload above. It always
        /// returns OK because any real failure has already raised inside that call.
        /// </summary>
        public UniLockDBResult LoadMasterDataForPerson(out LDPersonMasterData masterData, long personOid)
        {
            List<dbStamdata> masterDataList;
            LoadMasterDataForPerson(out masterDataList, personOid);
            masterData = new LDPersonMasterData(masterDataList);
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Loads a person's keys and guarantees that the returned list has at least key numbers
        /// First and Second, sorted by key number. Placeholders for missing keys are only added to
        /// the list in memory; nothing here saves them.
        /// </summary>
        public void LoadKeysForPerson(out List<dbNoegle> keys, long personOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadAllNoeglerForPerson(out keys, personOid);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.AccessUserKeys), PersistFactories.MessageInfo.Get("LoadKeysForPerson  personOid={0}", personOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
            // With two or more keys no placeholder is added. For example, a person holding keys
            // First and a third number but not Second is left as it is.
            if (keys.Count < 2)
            {
                AddMissingKeys(personOid, keys);
            }
            // Sorts in place by NoegleNummer, ascending. Example: a list holding only key Second
            // plus a placeholder appended for First is reordered to First, Second.
            keys.Sort(KeyNumberComparison);
        }

        /// <summary>
        /// Loads the environment setup. A real failure is returned as an error result rather than
        /// raised, which differs from the rest of this wrapper. On OK or an empty result, the setup
        /// is passed by ref to DefaultDomData.EnvironmentSetup, and the method then reports OK.
        /// </summary>
        public UniLockDBResult LoadEnvironmentSetup(out dbIndstillingsOmgivelse environmentSetup)
        {
            UniLockDBResult dbResult = DataLayer.LoadIndstillingsOmgivelse(out environmentSetup);
            if (!dbResult.IsOkOrEmptyResult)
            {
                // Builds the returned result from the original result code, tagged as a load of
                // the Environment object at Error severity.
                return PersistFactories.UniLockDbResult.Get(dbResult.Result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Environment), FunctionFailSeverity.Error);
            }

            DefaultDomData.EnvironmentSetup(ref environmentSetup);
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Loads the poller user account for one program function, accepting an empty result, so
        /// pollerUserAccount may be whatever the data layer returns for "none".
        /// </summary>
        public void LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount)
        {
            UniLockDBResult dbResult = DataLayer.LoadPollerUserAccount(programFunction, out pollerUserAccount);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PollerUserAccount), PersistFactories.MessageInfo.Get("LoadPollerUserAccount"));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Saves a locality connection and writes the OID from the data layer back into the object,
        /// only after the result was checked. This overload of ThrowConditional gets no severity
        /// argument.
        /// </summary>
        public long SaveLocalityConnection(dbLokalitetsForbindelse localityConnection)
        {
            long oid;
            var result = DataLayer.SaveLokalitetsForbindelse(localityConnection, out oid);
            // In the interpolated string, the doubled braces survive as a literal {0}.
            // MessageInfo.Get therefore receives "SaveLocalityConnection  oid={0}" and fills in
            // the OID itself.
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(localityConnection), PersistFactories.MessageInfo.Get($"{nameof(SaveLocalityConnection)}  oid={{0}}", oid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            localityConnection.OID = oid;
            return oid;
        }

        /// <summary>
        /// Loads one locality connection by OID. An empty result raises, because the check is on
        /// IsOk.
        /// </summary>
        public void LoadLocalityConnection(long localityConnectionOid, out dbLokalitetsForbindelse localityConnection)
        {
            var result = DataLayer.LoadLokalitetsForbindelse(out localityConnection, localityConnectionOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(localityConnectionOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadLocalityConnection)}  {nameof(localityConnectionOid)}={{0}}", localityConnectionOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads every DAS group, accepting an empty list.
        /// </summary>
        public void LoadAllDasGroups(out List<dbDASGroup> dasGroups)
        {
            UniLockDBResult dbResult = DataLayer.LoadAllDASGroups(out dasGroups);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.DASGroup), PersistFactories.MessageInfo.Get("LoadAllDasGroups"));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads one DAS group together with its alarm setup in a single data-layer call. Any
        /// non-OK result, including not found, raises.
        /// </summary>
        public void LoadDasGroup(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, long      dasGroupOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadDASGroup(dasGroupOid, out dasGroup, out alarmSetup);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(dasGroupOid), PersistFactories.MessageInfo.Get("LoadDasGroup  dasGroupOid={0}", dasGroupOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Lists the control points that use a DAS group, returned as base-type name records. An
        /// empty result means unused and does not raise.
        /// </summary>
        public void LoadControlpointsUsingDasGroup(out List<dbBaseTypeName> usedBy, long dasGroupOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadDASUsersKPunkter(out usedBy, dasGroupOid);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(dasGroupOid), PersistFactories.MessageInfo.Get("LoadControlpointsUsingDasGroup  dasGroupOid={0}", dasGroupOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Lists the DAS groups linked to a given DAS group, split into two lists: the groups above
        /// it and the groups below it. Empty results are accepted.
        /// </summary>
        public void LoadDasGroupsUsingDasGroup(out List<dbBaseTypeName> usedByOverDas, out List<dbBaseTypeName> usedByUnderDas, long dasGroupOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadDASUsersDASGrupper(dasGroupOid, out usedByOverDas, out usedByUnderDas);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(dasGroupOid), PersistFactories.MessageInfo.Get("LoadDasGroupsUsingDasGroup  dasGroupOid={0}", dasGroupOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Lists the areas that use a control point as an OID dictionary, accepting an empty
        /// result. The diagnostic message reuses the LoadDasGroupsUsingDasGroup label, with the
        /// control point OID shown as dasGroupOid.
        /// </summary>
        public void LoadAreasUsingControlPoint(long usingControlPoint, out dbOIDDictionary areasUsingControlPoint)
        {
            UniLockDBResult dbResult = DataLayer.LoadAreasUsingControlPoint(usingControlPoint, out areasUsingControlPoint);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(usingControlPoint), PersistFactories.MessageInfo.Get("LoadDasGroupsUsingDasGroup  dasGroupOid={0}", usingControlPoint));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Collects the data exchanges of one exchange type that use a shared exception period.
        /// Empty results are accepted.
        /// </summary>
        public void LoadDataExchangesUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid, DataExchangeType exchangeType)
        {
            UniLockDBResult dbResult = DataLayer.LoadDataExchangesUsingSharedExceptionPeriod(sharedExceptionPeriodOid, exchangeType, out usedBy);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodOid), PersistFactories.MessageInfo.Get("LoadDataExchangesUsingSharedExceptionPeriod  sharedExceptionPeriodOid={0}", sharedExceptionPeriodOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Collects the persons that use a shared exception period. An empty result means unused
        /// and does not raise.
        /// </summary>
        public void LoadPersonsUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid)
        {
            UniLockDBResult dbResult = DataLayer.LoadPersonsUsingSharedExceptionPeriod(sharedExceptionPeriodOid, out usedBy);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodOid), PersistFactories.MessageInfo.Get("LoadPersonsUsingSharedExceptionPeriod  sharedExceptionPeriodOid={0}", sharedExceptionPeriodOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Saves the data exchange channel records in one data-layer call. The diagnostic label
        /// says SaveDataExport.
        /// </summary>
        public void SaveDataExchangeChannels(List<dbDataExchange> dataExchangeChannels)
        {
            UniLockDBResult dbResult = DataLayer.SaveDataExchangeChannels(dataExchangeChannels);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange), PersistFactories.MessageInfo.Get("SaveDataExport"));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Saves the items, primary and sub objects, and their prioritized variants in a single
        /// data-layer call. Any non-OK result raises with the SaveDataExport label.
        /// </summary>
        public void SaveDataExchangeSetups(List<dbDataExchangeItem> dataExchangeItems, List<dbDataExchangePrimaryObject> primaryResources, List<dbDataExchangeSubObject> subObjects, List<dbDataExchangePrimaryObjectPrioritized> primaryResourcesPrioritized, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized)
        {
            UniLockDBResult dbResult = DataLayer.SaveDataExchangeSetups(dataExchangeItems, primaryResources, subObjects, primaryResourcesPrioritized, subObjectsPrioritized);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange), PersistFactories.MessageInfo.Get("SaveDataExport"));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads channels for one exchange type, together with items and related objects grouped in
        /// dictionaries keyed by long. Any non-OK result, including an empty load, raises.
        /// </summary>
        public void LoadDataExchange(out List<dbDataExchange> dataExchangeChannels, out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems, out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryObjects, out Dictionary<long, List<dbDataExchangeSubObject>> subObjects, out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized, out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType)
        {
            UniLockDBResult dbResult = DataLayer.LoadDataExchange(out dataExchangeChannels, out dataExchangeItems, out primaryObjects, out subObjects, out primaryObjectsPrioritized, out subObjectsPrioritized, exchangeType);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataExchange), PersistFactories.MessageInfo.Get("LoadDataExport"));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Lists the control points that use an area, accepting an empty result.
        /// </summary>
        public void LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints)
        {
            UniLockDBResult dbResult = DataLayer.LoadControlpointsUsingArea(areaOid, out usedByControlpoints);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(areaOid), PersistFactories.MessageInfo.Get("LoadControlpointsUsingArea  areaOid={0}", areaOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Lists the DAS groups that use an area, accepting an empty result.
        /// </summary>
        public void LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas)
        {
            UniLockDBResult dbResult = DataLayer.LoadDasGroupsUsingArea(areaOid, out usedByDas);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(areaOid), PersistFactories.MessageInfo.Get("LoadDasGroupsUsingArea  areaOid={0}", areaOid));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads a long-to-long dictionary for local DAS areas. Only the result code is checked
        /// here, so a null dictionary on OK is not caught.
        /// </summary>
        public void GeLocalDASAreaOid(out Dictionary<long, long> localDasAreaOidDictionary)
        {
            UniLockDBResult dbResult = DataLayer.GeLocalDASAreaOidDictionary(out localDasAreaOidDictionary);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.AreaTableLocalDAS), PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectOids  objectType={0}", UniLockObjectType.AreaTableLocalDAS));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }

        /// <summary>
        /// Loads the long-to-long dictionary for group DAS areas. The failure info is tagged with
        /// AreaTableLocalDAS, the same object type as the local variant above.
        /// </summary>
        public void GetGroupDASAreaOid(out Dictionary<long, long> groupDasAreaOidDictionary)
        {
            UniLockDBResult dbResult = DataLayer.GetGroupDASAreaOidDictionary(out groupDasAreaOidDictionary);
            IPersistenceInfo info = PersistFactories.PersistInfo.Get(dbResult,                                                                     
                                                                     PersistenceAction.Load,
                                                                     PersistFactories.ObjectInfo.Get(UniLockObjectType.AreaTableLocalDAS),
                                                                     PersistFactories.MessageInfo.Get("GetBaseTypeIdObjectOids  objectType={0}", UniLockObjectType.AreaTableLocalDAS));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, info, FunctionFailSeverity.Error);
        }
        #endregion IDataRepositoryWrapper

        #region helpers

        /// <summary>
        /// Ensures key numbers First and Second both exist in the list, adding a placeholder for
        /// whichever is missing. Called from LoadKeysForPerson only when fewer than two keys were
        /// loaded.
        /// </summary>
        private void AddMissingKeys(long personOid, List<dbNoegle> personNoegleList)
        {
            CreateKeyIfMissing(personOid, personNoegleList, KeyNumber.First);
            CreateKeyIfMissing(personOid, personNoegleList, KeyNumber.Second);
        }

        /// <summary>
        /// Appends a blank key, with empty strings, zero and false, when no key in the list has
        /// this number. SingleOrDefault throws InvalidOperationException if two keys already share
        /// the number.
        /// </summary>
        private void CreateKeyIfMissing(long personOid, List<dbNoegle> personNoegleList, KeyNumber keyNumber)
        {
            if (personNoegleList.Where(k => k.NoegleNummer == (byte)keyNumber).SingleOrDefault() == null)
            {
                personNoegleList.Add(new dbNoegle(personOid, string.Empty, string.Empty, 0, false, keyNumber));
            }
        }

        /// <summary>
        /// Orders keys by NoegleNummer ascending and is used by List.Sort in LoadKeysForPerson.
        /// </summary>
        private int KeyNumberComparison(dbNoegle key1, dbNoegle key2)
        {
            return key1.NoegleNummer.CompareTo(key2.NoegleNummer);
        }

        /// <summary>
        /// Readies a timetable exception for saving by linking it to its timetable and numbering
        /// its periods. An exception that is not shared and has no periods gets one blank period
        /// and is marked inactive. Each period then copies the exception's priority as
        /// OwnerPriority and gets its own Priority counting from 1. Example: priority 5 with three
        /// periods gives OwnerPriority 5 each and Priority 1, 2, 3.
        /// </summary>
        private void PrepareTimetableException(TimetableException timetableException, long timetableOid)
        {
            timetableException.TimeTableOid = timetableOid;
            // With a null container, only the timetable OID is set and no period is touched.
            if (timetableException.ExceptionContainer != null)
            {
                // Shared exceptions are left empty. Only non-shared ones are padded with a
                // placeholder period.
                if (!timetableException.ExceptionContainer.Elements.Any() && !timetableException.IsShared)
                {
                    timetableException.ExceptionContainer.Add(new dbException());
                    timetableException.Active = false;
                }
                // The counter starts at 1, so the first period in container order gets Priority 1
                // and each later one gets the next number.
                uint i = 1;
                foreach (dbException period in timetableException.ExceptionContainer.Elements)
                {
                    period.OwnerPriority = timetableException.Priority;
                    period.Priority = i++;
                }
            }
        }

        /// <summary>
        /// Orders timetable exceptions by Priority ascending.
        /// </summary>
        private int PrioritetsComparison(TimetableException timetableException1, TimetableException timetableException2)
        {
            return timetableException1.Priority.CompareTo(timetableException2.Priority);
        }

        #endregion helpers
    }
}
