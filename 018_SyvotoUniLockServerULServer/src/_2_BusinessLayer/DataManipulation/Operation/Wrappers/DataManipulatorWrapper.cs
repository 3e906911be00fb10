/*
 * Wraps the data-layer manipulator so that business-layer callers get exceptions instead of result
 * codes. Most public methods call one data-layer method and build a persistence-info record from
 * the returned UniLockDBResult, the persistence action, an object descriptor and a formatted
 * diagnostic message. They then pass that record to DataManipulationException.ThrowConditional.
 * List and lookup loads usually also accept an empty result, while saves, deletes and
 * single-object loads require IsOk. A few methods add logic on top: filling in missing keys,
 * creating default period types, computing week bounds for calendar periods, numbering timetable
 * exception priorities, and trimming shared exception periods to current entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Wrappers
{
    /// <summary>
    /// Business-layer implementation of IDataManipulatorWrapper. The base class holds the
    /// data-layer object and the system status; every member here reaches storage through the
    /// DataLayer property.
    /// </summary>
    public class DataManipulatorWrapper : DataManipulatorBaseWrapper, IDataManipulatorWrapper
    {
        /// <summary>
        /// Resolves the data manipulator through the factory chain (data-layer factory, then
        /// operation factory, then manipulator) once at construction and hands it with the system
        /// status to the base. Later calls reuse that single instance.
        /// </summary>
        public DataManipulatorWrapper(IDatabaseFactory databaseFactory, ISystemStatus systemStatus)
            : base(databaseFactory.GetDataLayerFactory().GetOperationFactory().GetDataManipulator(), systemStatus)
        {
        }

        #region DataLayer Properties

        /// <summary>
        /// An `as` cast: if the object stored in the base does not implement IDataManipulator, this
        /// yields null and each data-layer call below fails with a NullReferenceException rather
        /// than an InvalidCastException.
        /// </summary>
        private IDataManipulator DataLayer => DataLayerBase as IDataManipulator;

        #endregion

        #region Utility methods

        /// <summary>
        /// Throws a DATA_MANIPULATION_ERROR_INVALID_CHARS exception when fieldValue holds any
        /// character from invalidChars; otherwise returns without effect. The characters actually
        /// found are reported twice: in the diagnostic message and in the user-facing resource
        /// text, which is formatted with fieldName first and the found characters second.
        /// </summary>
        public void ValidateInvalidChars(IPersistenceObjectInfo objectInfo, string fieldName, string fieldValue,
            List<char> invalidChars)
        {
            string invalidCharsContained;
            // ContainsInvalidChars is an extension that also reports, through the out parameter,
            // which of the listed characters occur, so the exception can name them.
            if (fieldValue.ContainsInvalidChars(invalidChars, out invalidCharsContained))
            {
                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DATA_MANIPULATION_ERROR_INVALID_CHARS,
                    PersistenceAction.ValidateObject, objectInfo,
                    PersistFactories.MessageInfo.Get($"{nameof(ValidateInvalidChars)} {nameof(invalidCharsContained)}={{0}}", invalidCharsContained),
                    string.Format(UnilockResources.DATA_MANIPULATION_INFO_INVALID_CHARS.DefaultEscapeSequences(), fieldName, invalidCharsContained)));
            }
        }

        /// <summary>
        /// Checks through the UTDatabase singleton that the table mapped from the object type
        /// exists in the given database. When throwExceptionOnFailed is false, callers can probe
        /// for the table and read the bool instead of catching an exception.
        /// </summary>
        public bool VerifyTable(DatabaseType database, UniLockObjectType table, bool throwExceptionOnFailed = true)
        {
            var result = UTDatabase.Instance.VerifyTable(database, UTDatabase.TableNameFromType(table));
            // The persistence info is built whether or not the table exists; it carries the fixed
            // TABLE_NOT_FOUND code rather than a data-layer result, because VerifyTable returns
            // only a bool.
            var persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DATA_MANIPULATION_ERROR_TABLE_NOT_FOUND,
                PersistenceAction.ValidateObject, PersistFactories.MessageInfo.Get(UnilockResources.DATA_MANIPULATION_MESSAGE_TABLE_NOT_FOUND, UTDatabase.TableNameFromType(table)), PersistFactories.MessageInfo.Get($"{nameof(VerifyTable)}  database={{0}}  table={{1}}", database, table));
            // Throws only when both conditions hold: the caller asked for exceptions and the table
            // is missing. A missing table with throwExceptionOnFailed false just returns false.
            DataManipulationException.ThrowConditional(throwExceptionOnFailed && !result, persistInfo);
            return result;
        }

        /// <summary>
        /// Delegates the name-uniqueness test for objectName within objectType to the data layer,
        /// passing objectOid along. The caller's persistenceAction is placed in the error record,
        /// so a violation is reported as part of the save or update that triggered the check.
        /// </summary>
        public void VerifyUniqueNameComplied(UniLockObjectType objectType, long objectOid, string objectName,
            PersistenceAction persistenceAction)
        {
            // The data layer's own result code goes into the record unchanged, so the exception
            // shows whichever specific code the data layer chose for the violation.
            var result = DataLayer.DOMObjectUnique_Name(objectOid, objectName, objectType);
            var persistInfo = PersistFactories.PersistInfo.Get(result, persistenceAction, PersistFactories.ObjectInfo.Get(objectType, objectName),
                PersistFactories.MessageInfo.Get($"{nameof(VerifyUniqueNameComplied)}  objectType={{0}}  objectOid={{1}}  objectName={{2}}", objectType, objectOid, objectName));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads the elements of one list by its ID. An empty result counts as success, so a list
        /// with no elements returns normally and listElements holds whatever the data layer
        /// produced for that case.
        /// </summary>
        public void LoadList(out List<dbListe> listElements, long listId)
        {
            var result = DataLayer.LoadListFromListID(out listElements, listId);
            var persistInf = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Liste),
                PersistFactories.MessageInfo.Get($"{nameof(LoadList)}  ListID={{0}}", listId));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInf);
        }

        /// <summary>
        /// Same as the overload above, but forwards indexElementOid to the data layer and logs it
        /// in the diagnostic message.
        /// </summary>
        public void LoadList(out List<dbListe> listElements, long listId, bool indexElementOid)
        {
            var result = DataLayer.LoadListFromListID(out listElements, listId, indexElementOid);
            var persistInf = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Liste),
                PersistFactories.MessageInfo.Get($"{nameof(LoadList)}  ListID={{0}}  IndexElementOID={{1}}", listId, indexElementOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInf);
        }

        /// <summary>
        /// Counts the objects of one type through the data layer. Only an IsOk result is accepted,
        /// unlike the list loaders in this class, which also accept IsOkOrEmptyResult.
        /// </summary>
        public void NumberOfBaseTypeObjects(out int objectCount, UniLockObjectType objectType)
        {
            var result = DataLayer.NumberOfObjects(objectType, out objectCount);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType),
                PersistFactories.MessageInfo.Get($"{nameof(NumberOfBaseTypeObjects)}  objectType={{0}}", objectType));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Throws DATA_MANIPULATION_ERROR_NO_VALID_OBJECT when theObject is null. For a
        /// non-nullable value type T the null comparison is always false, so the method never
        /// throws for such T.
        /// </summary>
        public void ValidateBaseTypeObjectNull<T>(T theObject, UniLockObjectType objectType)
        {
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DATA_MANIPULATION_ERROR_NO_VALID_OBJECT,
                PersistenceAction.ValidateObject, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(ValidateBaseTypeObjectNull)}<T>  objectType={{0}}", objectType));
            DataManipulationException.ThrowConditional(theObject == null, persistInfo);
        }

        /// <summary>
        /// Like the overload above, but describes the object by typeof(T).Name. That is the
        /// compile-time type argument: when a caller passes a variable typed as a base class, the
        /// base class name is reported, not the runtime type.
        /// </summary>
        public void ValidateBaseTypeObjectNull<T>(T theObject)
        {
            var objectTypeName = typeof(T).Name;
            IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DATA_MANIPULATION_ERROR_NO_VALID_OBJECT,
                PersistenceAction.ValidateObject, PersistFactories.ObjectInfo.Get(objectTypeName), PersistFactories.MessageInfo.Get($"{nameof(ValidateBaseTypeObjectNull)}<T>  objectType={{0}}", objectTypeName));
            DataManipulationException.ThrowConditional(theObject == null, persistInfo);
        }

        /// <summary>
        /// Saves a dbBaseType object through the data layer and forwards checkExist unchanged. Any
        /// result other than IsOk becomes an exception tagged with the object's ObjectType.
        /// </summary>
        public void SaveBaseTypeObject(dbBaseType theObject, bool checkExist = false)
        {
            var result = DataLayer.SaveBaseTypeObject(theObject, checkExist);
            // theObject.ObjectType is read here, after the save call, so a null theObject reaches
            // the data layer before this line would dereference it.
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject), PersistFactories.MessageInfo.Get($"{nameof(SaveBaseTypeObject)}  theObject.ObjectType={{0}}", theObject.ObjectType));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads one object, selected by the value objectOid in column oidField, into a fresh T,
        /// then verifies that the result really is a T before handing it out.
        /// </summary>
        public void LoadBaseTypeObject<T>(out T theObject, string oidField, long objectOid) where T : dbBaseType, new()
        {
            // The instance is created as T but typed as dbBaseType, because the data layer takes a
            // ref dbBaseType. The data layer therefore receives an object of the concrete type it
            // should fill.
            dbBaseType tmpObject = new T();
            var result = DataLayer.LoadBaseTypeObject(oidField, objectOid, ref tmpObject);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadBaseTypeObject)}<T>  oidField={{0}}  objectOid={{1}}", oidField, objectOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            // The data layer may replace the reference, so the final cast is checked. A non-null
            // object of another type raises IllegalTypeConversion instead of silently yielding
            // null.
            CastBaseTypeObject(out theObject, tmpObject, objectOid, PersistenceAction.Load);
        }

        /// <summary>
        /// Returns the first row matching whereClause in orderBy order. If the load result does not
        /// satisfy IsOk, the method returns a newly constructed T with default values rather than
        /// null. Any result failing IsOkOrEmptyResult has already thrown inside
        /// LoadBaseTypeObjects.
        /// </summary>
        public void LoadBaseTypeObject<T>(out T theObject, DatabaseType databaseType, UniLockObjectType objectType, string whereClause, string orderBy) where T : dbBaseType, new()
        {
            List<T> objects;
            theObject = LoadBaseTypeObjects(out objects, databaseType, objectType, whereClause, orderBy).IsOk ? objects[0] : new T();
        }

        /// <summary>
        /// Loads all objects of objectType from the given database that match whereClause, sorted
        /// by orderBy, and returns the data-layer result so that callers can tell an empty result
        /// from a non-empty one.
        /// </summary>
        public UniLockDBResult LoadBaseTypeObjects<T>(out List<T> objects, DatabaseType databaseType, UniLockObjectType objectType, string whereClause, string orderBy) where T : dbBaseType, new()
        {
            List<dbBaseType> tmpObjects;
            var result = DataLayer.LoadAllBaseTypeObjects(out tmpObjects, databaseType, objectType, whereClause, orderBy);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(LoadBaseTypeObjects)}<T>  objectType={{0}}", objectType));
            // An empty result passes this check; only results failing IsOkOrEmptyResult throw.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            // A null list from the data layer becomes an empty list, so callers can iterate
            // without a null check. Cast<T> throws InvalidCastException as soon as it meets an
            // element that is not a T.
            objects = tmpObjects?.Cast<T>().ToList() ?? new List<T>();
            return result;
        }

        /// <summary>
        /// Casts sourceObject to T and throws IllegalTypeConversion only when a non-null source is
        /// of the wrong type. A null source gives a null castedObject with an OK result, so
        /// null-ness must be checked separately, for example with ValidateBaseTypeObjectNull.
        /// </summary>
        public void CastBaseTypeObject<T>(out T castedObject, dbBaseType sourceObject, long objectOid, PersistenceAction persistenceAction) where T : dbBaseType
        {
            castedObject = sourceObject as T;
            // The two cases: source null gives OK and null output; source non-null but not a T
            // gives IllegalTypeConversion; source that is a T gives OK.
            var conversionResult = castedObject == null && sourceObject != null ? UniLockDBResult.IllegalTypeConversion : UniLockDBResult.OK;
            var persistInfo = PersistFactories.PersistInfo.Get(conversionResult, persistenceAction, PersistFactories.ObjectInfo.Get(objectOid), PersistFactories.MessageInfo.Get($"{nameof(CastBaseTypeObject)}<T>  {nameof(objectOid)}={{0}}", objectOid));
            DataManipulationException.ThrowConditional(!conversionResult.IsOk, persistInfo);
        }

        /// <summary>
        /// Deletes the rows of objectType in the given database that match whereClause, passed
        /// through as raw text. DeleteAllBaseTypeObjects reaches this method with a null clause.
        /// Any result other than IsOk throws.
        /// </summary>
        public void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string whereClause)
        {
            var result = DataLayer.DeleteBaseTypeObjects(databaseType, objectType, whereClause);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Delete, PersistFactories.ObjectInfo.Get(objectType),
                PersistFactories.MessageInfo.Get($"{nameof(DeleteBaseTypeObjects)}  objectType={{0}}  whereClause={{1}}", objectType, whereClause));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Builds an equality condition from the field name and value, then deletes through the
        /// raw-clause overload above.
        /// </summary>
        public void DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string identificationField, object identificationValue)
        {
            var such = SqlCompareCondition.Equals(identificationField, identificationValue);
            // Concatenating with "" turns the condition into its string form via ToString; a null
            // condition would become the empty string instead of throwing.
            DeleteBaseTypeObjects(databaseType, objectType, such + "");
        }

        /// <summary>
        /// Convenience overload that always targets DatabaseType.ULSQLSERVER.
        /// </summary>
        public void DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField, object identificationValue)
        {
            DeleteBaseTypeObjects(DatabaseType.ULSQLSERVER, objectType, identificationField, identificationValue);
        }

        /// <summary>
        /// Passes a null where clause to the raw-clause overload, targeting every row of objectType
        /// in ULSQLSERVER.
        /// </summary>
        public void DeleteAllBaseTypeObjects(UniLockObjectType objectType)
        {
            DeleteBaseTypeObjects(DatabaseType.ULSQLSERVER, objectType, null);
        }

        /// <summary>
        /// Resolves an object's OID from a name, a Guid or the OID itself. Both uniqueField and the
        /// runtime type of identificationField must agree. For example, Oid with a boxed int 5
        /// matches no branch (the check is `is long`) and ends in ArgumentException. The Oid branch
        /// never touches the database and ignores objectType.
        /// </summary>
        public void GetBaseTypeIdObjectOid(out long objectOid, UniLockObjectType objectType, object identificationField, DaoUniqueField uniqueField)
        {
            if (uniqueField == DaoUniqueField.Oid && identificationField is long)
            {
                // The long value is used directly as the OID.
                objectOid = (long)identificationField;
            }
            else if (uniqueField == DaoUniqueField.Name && identificationField is string)
            {
                // Name lookup is scoped by objectType, so equal names in different object types do
                // not collide here.
                var result = DataLayer.GetDomOIDFromName((string)identificationField, objectType, out objectOid);
                var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectOid)}  objectType={{0}}  uniqueField={{1}}  identificationField={{2}}", objectType, uniqueField, identificationField));
                DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            }
            else if (uniqueField == DaoUniqueField.Guid && identificationField is Guid)
            {
                // Guid lookup, likewise scoped by objectType; failure to resolve throws with
                // uniqueField and the Guid in the message.
                var result = DataLayer.GetDomOIDFromGuid((Guid)identificationField, objectType, out objectOid);
                var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectOid)}  objectType={{0}}  uniqueField={{1}}  identificationField={{2}}", objectType, uniqueField, identificationField));
                DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            }
            else
            {
                // Reached for any mismatch between uniqueField and the value's type, and for
                // unlisted DaoUniqueField values.
                throw new ArgumentException("Unsupported IdentificationField value");
            }
        }

        /// <summary>
        /// Loads the OID dictionary for one object type and also throws when its Elements
        /// collection is null, so callers can rely on Elements being set after a normal return.
        /// </summary>
        public void GetBaseTypeIdObjectOids(out dbOIDDictionary oidDictionary, UniLockObjectType objectType)
        {
            var result = DataLayer.GetOIDDictionary(out oidDictionary, objectType);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectOids)}  objectType={{0}}", objectType));
            // The `||` short-circuits: Elements is only inspected when the result is OK.
            DataManipulationException.ThrowConditional(!result.IsOk || oidDictionary.Elements == null, persistInfo);
        }

        /// <summary>
        /// Loads the Guid-to-string map for one object type. A null map throws as well as a failing
        /// result, so the out value is non-null on return.
        /// </summary>
        public void GetBaseTypeIdObjectGuids(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType)
        {
            var result = DataLayer.GetGuidDictionary(out guidDictionary, objectType);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectGuids)}  objectType={{0}}", objectType));
            // Same guard as for the OID dictionary: a non-OK result or a null map both throw.
            DataManipulationException.ThrowConditional(!result.IsOk || guidDictionary == null, persistInfo);
        }

        /// <summary>
        /// Loads the identifier list for one object type. A null list is treated as failure, so the
        /// enumerable handed back is never null.
        /// </summary>
        public void GetBaseTypeIdObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType)
        {
            var result = DataLayer.GetIdentifierList(out identifierList, objectType);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectGuids)}  objectType={{0}}", objectType));
            DataManipulationException.ThrowConditional(!result.IsOk || identifierList == null, persistInfo);
        }

        /// <summary>
        /// Looks up an object's name from its OID alone. The object type is decoded from the OID by
        /// UniLockOID.GetTypeFromOID. Only a result exactly equal to UniLockDBResult.Error throws.
        /// Any other non-OK outcome returns normally with objectName as the data layer left it.
        /// </summary>
        public void GetBaseTypeIdObjectNameFromOid(out string objectName, long objectOid)
        {
            // The object type comes from the OID value itself, not from a parameter, so a wrong or
            // zero OID yields whatever type GetTypeFromOID maps it to.
            var objectType = UniLockOID.GetTypeFromOID(objectOid);
            var result = DataLayer.GetDomNameFromOID(objectOid, objectType, out objectName);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectOid),
                PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectNameFromOid)}  objectOid={{0}}  objectType={{1}}", objectOid, objectType));
            DataManipulationException.ThrowConditional(result == UniLockDBResult.Error, persistInfo);
        }

        #region dbBaseTypeID

        /// <summary>
        /// Deletes a single ID-typed object by OID. Results other than IsOk throw.
        /// </summary>
        public void DeleteBaseTypeIdObject(long objectOid)
        {
            var result = DataLayer.DeleteBaseTypeIdObject(objectOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Delete, PersistFactories.ObjectInfo.Get(objectOid), PersistFactories.MessageInfo.Get($"{nameof(DeleteBaseTypeIdObject)}  objectOid={{0}}", objectOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Saves an ID-typed object and returns the OID the object carries after the data-layer
        /// save, so any OID the data layer assigns during the save is what the caller receives.
        /// </summary>
        public long SaveBaseTypeIdObject(dbBaseTypeID theObject)
        {
            var result = DataLayer.SaveBaseTypeIdObject(theObject);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject), PersistFactories.MessageInfo.Get($"{nameof(SaveBaseTypeIdObject)}  theObject.ObjectType={{0}}", theObject.ObjectType));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            return theObject.OID;
        }

        #endregion dbBaseTypeID

        #region dbBaseTypeDOM

        /// <summary>
        /// Saves a DOM object and writes the OID reported by the data layer back into theObject, so
        /// the caller's instance and the return value agree. checkUnique is forwarded to the data
        /// layer unchanged.
        /// </summary>
        public long SaveBaseTypeDomObject(dbBaseTypeDOM theObject, UniLockObjectType objectType, bool checkUnique = false)
        {
            long objectOid;
            var result = DataLayer.SaveDomObject(theObject, objectType, out objectOid, checkUnique);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject),
                PersistFactories.MessageInfo.Get($"{nameof(SaveBaseTypeDomObject)}  objectType={{0}}  theObject.Name={{1}}", objectType, theObject.Navn));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            // Without this write-back, a newly saved object would keep its old OID and later saves
            // or deletes through that instance would target the wrong row.
            theObject.OID = objectOid;
            return theObject.OID;
        }

        /// <summary>
        /// Saves a whole list of DOM objects in one data-layer call and returns the OIDs the data
        /// layer reports. SetPeriodOids relies on these OIDs being in the same order as the input
        /// list.
        /// </summary>
        public long[] SaveBaseTypeDomObjects<T>(List<T> objects, UniLockObjectType objectType, bool checkUnique = false) where T : dbBaseTypeDOM
        {
            long[] objectOids;
            // The typed list is copied into a List<dbBaseTypeDOM> because the data layer takes the
            // base element type; the copy holds the same object references.
            var baseObjects = objects.Cast<dbBaseTypeDOM>().ToList();
            var result = DataLayer.SaveDomObjects(baseObjects, objectType, out objectOids, checkUnique);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(SaveBaseTypeDomObjects)}  objectType={{0}}", objectType));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            return objectOids;
        }

        /// <summary>
        /// Saves the object, then compares its resulting OID with the expected objectOid. If
        /// IsDifferentOID reports a difference, the method always throws. The save has already
        /// happened by then, so the exception does not undo it.
        /// </summary>
        public long SaveBaseTypeDomObjectAndValidateOid(dbBaseTypeDOM theObject, UniLockObjectType objectType, long objectOid, bool checkUnique = false)
        {
            SaveBaseTypeDomObject(theObject, objectType, checkUnique);
            // Only reached after a successful save; a failed save has already thrown inside
            // SaveBaseTypeDomObject.
            if (theObject.IsDifferentOID(objectOid))
            {
                //Backwards compatibility. OID's has always been included in tables, but historically they have never been used
                //in eg. search criterias. So, we need to make a check on this until data's consictency is verified.
                IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DATA_MANIPULATION_CONVERSION_ILLEGAL_OID, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject),
                    PersistFactories.MessageInfo.Get($"{nameof(SaveBaseTypeDomObjectAndValidateOid)}  {nameof(objectOid)}={{0}}  theObject.OID={{1}}", objectOid, theObject.OID));
     
                //For some reason, excemption_period does not reuse the oid in the table and while saving, the oid is cast to the right oid.
                DataManipulationException.ThrowConditional(objectType == UniLockObjectType.UndtagelsePeriode, persistInfo);

                // For every other object type, a changed OID is reported as
                // DATA_MANIPULATION_CONVERSION_RESET_OID_FAIL and thrown unconditionally.
                persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.DATA_MANIPULATION_CONVERSION_RESET_OID_FAIL, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(theObject),
                    PersistFactories.MessageInfo.Get($"{nameof(SaveBaseTypeDomObjectAndValidateOid)}  {nameof(objectOid)}={{0}}  theObject.OID={{1}}", objectOid, theObject.OID));
                DataManipulationException.Throw(persistInfo);
            }
            // Reached only when IsDifferentOID reports no difference, so the returned OID matches
            // objectOid.
            return theObject.OID;
        }

        /// <summary>
        /// Loads one DOM object by OID and type, then checks that it is a T. A null object with an
        /// OK result passes the cast check and comes back as null.
        /// </summary>
        public void LoadBaseTypeDomObject<T>(out T theObject, UniLockObjectType objectType, long objectOid) where T : dbBaseTypeDOM
        {
            dbBaseTypeDOM tmpObject;
            var result = DataLayer.LoadDomObject(out tmpObject, objectOid, objectType);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadBaseTypeDomObject)}<T>  objectType={{0}}  {nameof(objectOid)}={{1}}", objectType, objectOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            CastBaseTypeObject(out theObject, tmpObject, objectOid, PersistenceAction.Load);
        }

        /// <summary>
        /// Loads all DOM objects of a type, optionally filtered by whereClause. It returns the raw
        /// result so that callers such as LoadPeriodTypes can detect OK_EMPTY_RESULT. A null list
        /// from the data layer becomes an empty list.
        /// </summary>
        public UniLockDBResult LoadBaseTypeDomObjects<T>(out List<T> objects, UniLockObjectType objectType, string whereClause = null) where T : dbBaseTypeDOM
        {
            List<dbBaseTypeDOM> tmpObjects;
            var result = DataLayer.LoadAllDomObjects(out tmpObjects, objectType, whereClause);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(objectType), PersistFactories.MessageInfo.Get($"{nameof(LoadBaseTypeDomObjects)}<T>  objectType={{0}}", objectType));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            // Cast<T> throws InvalidCastException for any element that is not a T.
            objects = tmpObjects != null ? tmpObjects.Cast<T>().ToList() : new List<T>();
            return result;
        }

        /// <summary>
        /// Replaces theObject with the first loaded object of the type, in the order the data layer
        /// returns them. When none exist, theObject is left unchanged, so the value the caller
        /// passed in acts as the default.
        /// </summary>
        public void LoadFirstIfFoundBaseTypeDomObject<T>(ref T theObject, UniLockObjectType objectType) where T : dbBaseTypeDOM
        {
            List<T> objects;
            LoadBaseTypeDomObjects(out objects, objectType);
            if (objects.Count > 0)
            {
                theObject = objects[0];
            }
        }

        #endregion dbBaseTypeDOM

        #region IPA

        /// <summary>
        /// Loads a map from long keys to int ID numbers for control points. A null map is treated
        /// as failure along with a non-OK result.
        /// </summary>
        public void GetControlPointIdNumberDictionary(out Dictionary<long, int> controlPointIdDictionary)
        {
            var result = DataLayer.GetControlPointIdNumberDictionary(out controlPointIdDictionary);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectOids)}  objectType={{0}}", UniLockObjectType.Controlpoint));
            DataManipulationException.ThrowConditional(!result.IsOk || controlPointIdDictionary == null, persistInfo);
        }

        /// <summary>
        /// Looks up the int ID number of a single control point by its OID; only an IsOk result is
        /// accepted.
        /// </summary>
        public void GetControlPointIdNumberFromOid(out int idNumber, long oid)
        {
            UniLockDBResult result = this.DataLayer.GetControlPointIdNumberFromOid(out idNumber, oid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Controlpoint), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectOids)}  objectType={{0}}", UniLockObjectType.Controlpoint));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }
        #endregion

        #region dbAfdeling

        /// <summary>
        /// Links an object to a department by saving a department-list row. The dbAfdelingsListe
        /// constructor takes objectOid first and departmentOid second, the reverse of this method's
        /// parameter order.
        /// </summary>
        public void SaveDepartment(long departmentOid, long objectOid)
        {
            var result = DataLayer.SaveAfdeling(new dbAfdelingsListe(objectOid, departmentOid));
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.Departmentlist),
                PersistFactories.MessageInfo.Get($"{nameof(SaveDepartment)}  objectOid={{0}}  departmentOid={{1}}", objectOid, departmentOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads the department OID linked to objectOid. A missing link counts as failure because
        /// only IsOk is accepted.
        /// </summary>
        public void LoadDepartment(out long departmentOid, long objectOid)
        {
            var result = DataLayer.LoadAfdeling(objectOid, out departmentOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Departmentlist),
                PersistFactories.MessageInfo.Get($"{nameof(LoadDepartment)}  objectOid={{0}}", objectOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        #endregion

        #region dbModemOpsaetning

        /// <summary>
        /// Saves the modem settings only when the connection is a modem connection and the setting
        /// exists and is marked Editerbar. In every other case nothing is written. The connection
        /// itself is not persisted here: its new ModemOpsaetning_OID reaches storage only when the
        /// connection is saved afterwards, for example with SaveLocalityConnection.
        /// </summary>
        public void SaveModemSetting(dbModemOpsaetning setting, dbLokalitetsForbindelse localityConnection)
        {
            if (localityConnection.IsModem())
            {
                if (setting != null && setting.Editerbar)
                {
                    // SaveBaseTypeDomObject writes the new OID into setting, which is why
                    // setting.OID can be copied on the next line.
                    SaveBaseTypeDomObject(setting, UniLockObjectType.Modemopsaetning);
                    localityConnection.ModemOpsaetning_OID = setting.OID;
                }
            }
        }

        /// <summary>
        /// Thin typed load of one modem setting by OID. A stored object that is not a
        /// dbModemOpsaetning raises IllegalTypeConversion.
        /// </summary>
        public void LoadModemSetting(out dbModemOpsaetning setting, long oid)
        {
            LoadBaseTypeDomObject(out setting, UniLockObjectType.Modemopsaetning, oid);
        }
        #endregion

        #region dbLokalitetsForbindelse

        /// <summary>
        /// Counts the IP locality connections that are polled continuously; the data layer does the
        /// counting.
        /// </summary>
        public void NumberOfContinousPolledIPLocalities(out int count)
        {
            var result = DataLayer.NumberOfContinousPolledIPLocalities(out count);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Localityconnection),
                PersistFactories.MessageInfo.Get($"{nameof(NumberOfBaseTypeObjects)}  objectType={{0}}", UniLockObjectType.Localityconnection));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads a locality connection selected by connection type and byte port number rather than
        /// by OID. A missing connection throws because only IsOk is accepted.
        /// </summary>
        public void Load(out dbLokalitetsForbindelse localityConnection, LocalityConnectionType connectionType, byte portNumber)
        {
            var result = DataLayer.LoadLokalitetsForbindelse(out localityConnection, connectionType, portNumber);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Lokalitetsforbindelse),
                PersistFactories.MessageInfo.Get($"{nameof(LoadLocalityConnection)}  ConnectionMethod={{0}}  PortNumber={{1}}", connectionType, portNumber));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Saves a locality connection, writes the OID returned by the data layer back into it, and
        /// returns that OID.
        /// </summary>
        public long SaveLocalityConnection(dbLokalitetsForbindelse localityConnection)
        {
            long oid;
            var result = DataLayer.SaveLokalitetsForbindelse(localityConnection, out oid);
            // oid is logged after the call, so the diagnostic shows the value the data layer
            // reported even when the save failed.
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(localityConnection), PersistFactories.MessageInfo.Get($"{nameof(SaveLocalityConnection)}  oid={{0}}", oid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            localityConnection.OID = oid;
            return oid;
        }

        /// <summary>
        /// Loads a locality connection by OID. Note the parameter order here: the OID comes first
        /// and the out connection second.
        /// </summary>
        public void LoadLocalityConnection(long localityConnectionOid, out dbLokalitetsForbindelse localityConnection)
        {
            var result = DataLayer.LoadLokalitetsForbindelse(out localityConnection, localityConnectionOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(localityConnectionOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadLocalityConnection)}  {nameof(localityConnectionOid)}={{0}}", localityConnectionOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        #endregion //dbLokalitetsForbindelse

        #region dbAlarmsetup

        /// <summary>
        /// Saves an alarm setup tied to a control point and returns the alarm-setup OID reported by
        /// the data layer. Unlike the DOM saves above, the OID is not written into alarmSetup.
        /// </summary>
        public long SaveAlarmSetup(dbAlarmSetup alarmSetup, long controlpointOid)
        {
            long alarmSetupOid;
            var result = DataLayer.SaveAlarmSetup(alarmSetup, controlpointOid, out alarmSetupOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.Alarmsetup), PersistFactories.MessageInfo.Get($"{nameof(SaveAlarmSetup)}  controlpointOid={{0}}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
            return alarmSetupOid;
        }

        /// <summary>
        /// Loads the alarm setup belonging to a control point. A missing setup throws because only
        /// IsOk is accepted.
        /// </summary>
        public void LoadAlarmSetup(out dbAlarmSetup alarmSetup, long controlpointOid)
        {
            var result = DataLayer.LoadAlarmSetupForKPunkt(controlpointOid, out alarmSetup);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Alarmsetup), PersistFactories.MessageInfo.Get($"{nameof(LoadAlarmSetup)}  controlpointOid={{0}}", controlpointOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        #endregion //dbAlarmsetup

        #region dbPersonGruppe

        /// <summary>
        /// Loads a person's groups, sorted by the data layer, and returns the result so that
        /// callers can tell "no groups" (accepted) from a populated list.
        /// </summary>
        public UniLockDBResult LoadPersonGroupsSorted(out List<dbPersonGruppe> personGroups, long personOid)
        {
            var result = DataLayer.LoadPersonGrupperSorted(out personGroups, personOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Persongruppe), PersistFactories.MessageInfo.Get($"{nameof(LoadPersonGroupsSorted)}  personOid={{0}}", personOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            return result;
        }

        /// <summary>
        /// Lists the data exchanges of the given type that reference a person group. An empty
        /// result is accepted.
        /// </summary>
        public void LoadDataExchangesUsingPersonGroup(out dbOIDDictionary usedBy, long personGroupOid, DataExchangeType exchangeType)
        {
            var result = DataLayer.LoadDataExchangesUsingPersonGroup(personGroupOid, exchangeType, out usedBy);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(personGroupOid), PersistFactories.MessageInfo.Get($"{nameof(LoadDataExchangesUsingPersonGroup)}  personGroupOid={{0}}", personGroupOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion //dbPersonGruppe

        #region dbAdgangsTilladelse

        /// <summary>
        /// Loads a person's group access-right validity periods and sorts them by ascending
        /// Priority. It then loads each referenced shared exception period into
        /// sharedExceptionPeriods, keyed by period OID. The dictionary must be non-null, because
        /// entries are written into it by index. ToDictionary throws ArgumentException if two
        /// periods share a Priority.
        /// </summary>
        public void LoadGroupAccessRightsValidityPeriods(ref Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods, out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods, long personOid)
        {
            LoadAllGroupAccessRightsValidityPeriods(out groupAccessRightsValidityPeriods, personOid);
            groupAccessRightsValidityPeriods.Sort(PrioritetsComparison);
            ProcessSharedExceptionPeriods(ref sharedExceptionPeriods, groupAccessRightsValidityPeriods.ToDictionary(vp => vp.Priority, vp => vp.Period_OID));
        }

        /// <summary>
        /// Raw load of all validity periods for a person; an empty result is accepted and leaves
        /// the caller with whatever list the data layer returned.
        /// </summary>
        private void LoadAllGroupAccessRightsValidityPeriods(out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods, long personOid)
        {
            var result = DataLayer.LoadAllGroupAccessRightsValidityPeriods(out groupAccessRightsValidityPeriods, personOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.GroupAccessRightValidityPeriods),
                PersistFactories.MessageInfo.Get($"{nameof(LoadAllGroupAccessRightsValidityPeriods)}  {nameof(personOid)}={{0}}", personOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Ascending comparison by Priority for List.Sort, so lower priority numbers come first.
        /// </summary>
        private int PrioritetsComparison(dbGroupAccessRightValidityPeriods groupAccessRightsValidityPeriod1, dbGroupAccessRightValidityPeriods groupAccessRightsValidityPeriod2)
        {
            return groupAccessRightsValidityPeriod1.Priority.CompareTo(groupAccessRightsValidityPeriod2.Priority);
        }

        /// <summary>
        /// Loads the access rights assigned directly to a person or object. The result is returned
        /// so that callers can distinguish an empty set.
        /// </summary>
        public UniLockDBResult LoadPersonDirectAccessRights(out List<dbPersonDirectAccessRight> accessRights, long objectOid)
        {
            var result = DataLayer.LoadPersonDirectAccessRights(objectOid, out accessRights);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Person), PersistFactories.MessageInfo.Get("LoadGroupOrPersonDirectAccessRights  objectOid={0}", objectOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            return result;
        }

        #endregion //dbAdgangsTilladelse

        #region dbEffektivAdgangsRettighed

        /// <summary>
        /// Loads a person's effective access rights through the data layer's calculated-rights
        /// method; an empty result is accepted.
        /// </summary>
        public UniLockDBResult LoadAllEffectiveAccessRights(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            var result = DataLayer.LoadCalculatedEffectiveAccessRightsForPerson(personOid, out effectiveAccessRights);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Effektivadgangsrettighed),
                PersistFactories.MessageInfo.Get($"{nameof(LoadAllEffectiveAccessRights)}  personOID={{0}}", personOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            return result;
        }

        /// <summary>
        /// Calls the same data-layer method as LoadAllEffectiveAccessRights and differs only in the
        /// diagnostic message text.
        /// </summary>
        public UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            var result = DataLayer.LoadCalculatedEffectiveAccessRightsForPerson(personOid, out effectiveAccessRights);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Effektivadgangsrettighed),
                PersistFactories.MessageInfo.Get($"{nameof(LoadCalculatedEffectiveAccessRightsForPerson)}  personOID={{0}}", personOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            return result;
        }

        #endregion //dbEffektivAdgangsRettighed

        #region dbStamData

        /// <summary>
        /// Loads a person's raw master-data rows; an empty result is accepted and returned to the
        /// caller.
        /// </summary>
        public UniLockDBResult LoadMasterDataForPerson(out List<dbStamdata> masterData, long personOid)
        {
            var result = DataLayer.LoadStamdata(personOid, out masterData);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Stamdata), PersistFactories.MessageInfo.Get($"{nameof(LoadMasterDataForPerson)}  personOid={{0}}", personOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            return result;
        }

        /// <summary>
        /// Wraps the raw rows in LDPersonMasterData. It always returns OK, because every failure
        /// has already thrown inside the other overload. A person with no rows gets a master-data
        /// object built from an empty list.
        /// </summary>
        public UniLockDBResult LoadMasterDataForPerson(out LDPersonMasterData masterData, long personOid)
        {
            List<dbStamdata> rawMasterData;
            LoadMasterDataForPerson(out rawMasterData, personOid);
            masterData = new LDPersonMasterData(rawMasterData);
            return UniLockDBResult.OK;
        }

        #endregion //dbStamData

        #region dbNoegle

        /// <summary>
        /// Loads a person's keys and makes sure both KeyNumber.First and KeyNumber.Second are
        /// present, adding unsaved blank placeholders for any that are missing. The list is then
        /// sorted ascending by NoegleNummer. For example, a person with only the Second key gets a
        /// First placeholder added before sorting.
        /// </summary>
        public void LoadKeysForPerson(out List<dbNoegle> keys, long personOid)
        {
            var result = DataLayer.LoadAllNoeglerForPerson(out keys, personOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Noegle),
                PersistFactories.MessageInfo.Get($"{nameof(LoadKeysForPerson)}  {nameof(personOid)}={{0}}", personOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
            // Placeholders are only considered with fewer than two keys. A list of two or more is
            // taken as complete without checking which numbers it holds.
            if (keys.Count < 2)
            {
                AddMissingKeys(personOid, keys);
            }
            keys.Sort(KeyNumberComparison);
        }

        /// <summary>
        /// Adds placeholders for the first and second key numbers in turn; each call is a no-op if
        /// that number is already present.
        /// </summary>
        private void AddMissingKeys(long personOid, List<dbNoegle> personNoegleList)
        {
            CreateKeyIfMissing(personOid, personNoegleList, KeyNumber.First);
            CreateKeyIfMissing(personOid, personNoegleList, KeyNumber.Second);
        }

        private void CreateKeyIfMissing(long personOid, List<dbNoegle> personNoegleList, KeyNumber keyNumber)
        {
            // Because this only runs when fewer than two keys exist, SingleOrDefault cannot meet
            // two entries with the same number and so will not throw.
            if (personNoegleList.Where(k => k.NoegleNummer == (byte)keyNumber).SingleOrDefault() == null)
            {
                // The placeholder carries the person OID, empty strings, 0 and false, plus the key
                // number. It is only added to the in-memory list, not saved.
                personNoegleList.Add(new dbNoegle(personOid, string.Empty, string.Empty, 0, false, keyNumber));
            }
        }

        /// <summary>
        /// Ascending comparison on NoegleNummer, used to order keys by number after placeholders
        /// are added.
        /// </summary>
        private int KeyNumberComparison(dbNoegle key1, dbNoegle key2)
        {
            return key1.NoegleNummer.CompareTo(key2.NoegleNummer);
        }

        #endregion

        #region dbIndstillingsOmgivelse

        /// <summary>
        /// Loads the environment settings and passes the loaded object by ref to
        /// DefaultDomData.EnvironmentSetup, which may alter it before it is returned. The data
        /// layer's own result is discarded. Only the result of the DefaultDomData call decides
        /// whether to throw.
        /// </summary>
        public void LoadEnvironmentSetup(out dbIndstillingsOmgivelse environmentSetup)
        {
            DataLayer.LoadIndstillingsOmgivelse(out environmentSetup);
            var result = DefaultDomData.EnvironmentSetup(ref environmentSetup);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Indstillingsomgivelse), PersistFactories.MessageInfo.Get($"{nameof(LoadEnvironmentSetup)}"));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion

        #region dbPeriodeType

        /// <summary>
        /// Saves period types; a null list does nothing. If any entry is unsaved (OID 0), every
        /// stored period-type row is deleted first and the whole list is written fresh. The OIDs
        /// the data layer returns are then copied back by position. For example, 13 new defaults
        /// trigger the delete, are saved, and each receives its OID.
        /// </summary>
        public void SavePeriodTypes(ref List<dbPeriodeType> periodTypes)
        {
            if (periodTypes != null)
            {
                // When every entry already has an OID, nothing is deleted, and the entries are
                // saved over their existing rows.
                if (DeleteOldPeriods(periodTypes))
                {
                    DeleteAllBaseTypeObjects(UniLockObjectType.Periodetype);
                }
                // Entries are saved in list order, so the returned OID array lines up with the
                // list by index.
                long[] periodeOids = SaveBaseTypeDomObjects(periodTypes, UniLockObjectType.Periodetype);
                SetPeriodOids(periodTypes, periodeOids);
            }
        }

        /// <summary>
        /// Returns true as soon as one period type has OID 0. An empty list returns false, so no
        /// delete happens for an empty list.
        /// </summary>
        private bool DeleteOldPeriods(List<dbPeriodeType> periodTypes)
        {
            return periodTypes.Any(periode => periode.OID == 0);
        }

        /// <summary>
        /// Copies OIDs by index up to the shorter of the two lengths. For example, 13 period types
        /// and 12 returned OIDs leave the last type with its old OID. GetLength(0) equals Length
        /// for this one-dimensional array.
        /// </summary>
        private void SetPeriodOids(List<dbPeriodeType> periodTypes, long[] periodeOids)
        {
            for (int i = 0; i < Math.Min(periodTypes.Count, periodeOids.GetLength(0)); i++)
            {
                periodTypes[i].OID = periodeOids[i];
            }
        }

        /// <summary>
        /// Loads all stored period types. When the data layer reports exactly OK_EMPTY_RESULT, it
        /// generates, saves and returns the default set instead, so this load can write to the
        /// database.
        /// </summary>
        public void LoadPeriodTypes(out List<dbPeriodeType> periodTypes)
        {
            if (LoadBaseTypeDomObjects(out periodTypes, UniLockObjectType.Periodetype) == UniLockDBResultEnums.OK_EMPTY_RESULT)
            {
                GenerateDefaultPeriodTypes(out periodTypes);
            }
        }

        /// <summary>
        /// Builds 13 default period types: Monday to Sunday, named with ULCulture.DayName under the
        /// da-DK culture, followed by special days A to F, named from resources. It then saves
        /// them. All 13 start with OID 0, so SavePeriodTypes first deletes every stored period-type
        /// row, then assigns the new OIDs into this list.
        /// </summary>
        private void GenerateDefaultPeriodTypes(out List<dbPeriodeType> periodTypes)
        {
            CultureInfo danish = CultureInfo.CreateSpecificCulture("da-DK");
            periodTypes = new List<dbPeriodeType>()
            {
                new dbPeriodeType {DagsType = CalendarPeriodType.Monday, Navn = ULCulture.DayName(DayOfWeek.Monday, danish)},
                new dbPeriodeType {DagsType = CalendarPeriodType.Tuesday, Navn = ULCulture.DayName(DayOfWeek.Tuesday, danish)},
                new dbPeriodeType {DagsType = CalendarPeriodType.Wednesday, Navn = ULCulture.DayName(DayOfWeek.Wednesday, danish)},
                new dbPeriodeType {DagsType = CalendarPeriodType.Thursday, Navn = ULCulture.DayName(DayOfWeek.Thursday, danish)},
                new dbPeriodeType {DagsType = CalendarPeriodType.Friday, Navn = ULCulture.DayName(DayOfWeek.Friday, danish)},
                new dbPeriodeType {DagsType = CalendarPeriodType.Saturday, Navn = ULCulture.DayName(DayOfWeek.Saturday, danish)},
                new dbPeriodeType {DagsType = CalendarPeriodType.Sunday, Navn = ULCulture.DayName(DayOfWeek.Sunday, danish)},
                new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayA, Navn = UnilockResources.SPECIAL_DAY_A},
                new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayB, Navn = UnilockResources.SPECIAL_DAY_B},
                new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayC, Navn = UnilockResources.SPECIAL_DAY_C},
                new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayD, Navn = UnilockResources.SPECIAL_DAY_D},
                new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayE, Navn = UnilockResources.SPECIAL_DAY_E},
                new dbPeriodeType {DagsType = CalendarPeriodType.SpecialDayF, Navn = UnilockResources.SPECIAL_DAY_F}
            };
            // The list is passed by ref and OIDs are set on its elements, so the out value
            // returned to LoadPeriodTypes already carries the saved OIDs.
            SavePeriodTypes(ref periodTypes);
        }

        #endregion //dbPeriodeType

        #region dbTidstabelUndtagelse

        /// <summary>
        /// Saves each timetable exception in the list for the given timetable; a null list is
        /// ignored. Entries whose Prioritet is outside 1 to 8 are skipped silently. If one save
        /// throws, the entries saved before it stay saved.
        /// </summary>
        public void SaveTimetableExceptions(List<dbTidstabelUndtagelse> timetableExceptions, long timetableOid)
        {
            if (timetableExceptions == null)
            {
                return;
            }

            // Locks on the list instance itself, so concurrent calls with the same list object
            // save it one at a time, while calls with different lists run in parallel.
            lock (timetableExceptions)
            {
                foreach (dbTidstabelUndtagelse timetableException in timetableExceptions)
                {
                    // Both ends are inclusive: Prioritet 1 and 8 are saved, while 0 and 9 are not.
                    if (timetableException.Prioritet >= 1 && timetableException.Prioritet <= 8)
                    {
                        PrepareTimetableException(timetableException, timetableOid);
                        SaveTimetableException(timetableException);
                    }
                }
            }
        }

        /// <summary>
        /// Stamps the owning timetable OID onto the exception. If it has an exception container,
        /// the method ensures the container holds at least one entry, then numbers the entries. A
        /// null container leaves everything except TidstabelOID untouched.
        /// </summary>
        private void PrepareTimetableException(dbTidstabelUndtagelse timetableException, long timetableOid)
        {
            timetableException.TidstabelOID = timetableOid;
            if (timetableException.ExceptionContainer != null)
            {
                // An empty container gets one blank dbException and the timetable exception is set
                // inactive, so a row is still written but marked as not in effect.
                if (!timetableException.ExceptionContainer.Elements.Any())
                {
                    timetableException.ExceptionContainer.Add(new dbException());
                    timetableException.Aktiv = false;
                }
                // Each entry is numbered from 1 in container order and receives the owner's
                // priority. For example, three exceptions under Prioritet 2 get OwnerPriority 2
                // and Priority 1, 2 and 3.
                uint priority = 1;
                foreach (dbException exception in timetableException.ExceptionContainer.Elements)
                {
                    exception.OwnerPriority = timetableException.Prioritet;
                    exception.Priority = priority++;
                }
            }
        }

        /// <summary>
        /// Saves one timetable exception as it stands. SaveTimetableExceptions calls
        /// PrepareTimetableException first; direct callers must set the timetable OID and
        /// priorities themselves.
        /// </summary>
        public void SaveTimetableException(dbTidstabelUndtagelse timetableException)
        {
            var result = DataLayer.SaveTidstabelUndtagelse(timetableException);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.Tidstabelundtagelse), PersistFactories.MessageInfo.Get($"{nameof(SaveTimetableException)}"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads all exceptions of a timetable; an empty result is accepted.
        /// </summary>
        public void LoadAllTimetableExceptions(out List<dbTidstabelUndtagelse> timetableExceptions, long timetableOid)
        {
            var result = DataLayer.LoadAllTidstabelUndtagelser(out timetableExceptions, timetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Tidstabelundtagelse),
                PersistFactories.MessageInfo.Get($"{nameof(LoadAllTimetableExceptions)}  {nameof(timetableOid)}={{0}}", timetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Loads a timetable's exceptions and sorts them by ascending Prioritet. It then loads
        /// every shared exception period they reference into sharedExceptionPeriods, keyed by
        /// period OID. ToDictionary throws ArgumentException if two exceptions share a Prioritet.
        /// </summary>
        public void LoadSharedExceptions(ref Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods, out List<dbTidstabelUndtagelse> timetableExceptions, long timetableOid)
        {
            LoadAllTimetableExceptions(out timetableExceptions, timetableOid);
            timetableExceptions.Sort(PrioritetsComparison);
            ProcessSharedExceptionPeriods(ref sharedExceptionPeriods, timetableExceptions.ToDictionary(te => te.Prioritet, te => te.PeriodeOID));
        }

        /// <summary>
        /// For each non-zero shared-period OID, loads the shared period and its exception list,
        /// keeps at most four entries whose PeriodEnd is at or after the current local time, and
        /// stores the period in the caller's dictionary. Existing entries are overwritten. An OID
        /// used under two priorities is loaded twice, and the second load replaces the first.
        /// </summary>
        private void ProcessSharedExceptionPeriods(ref Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods, Dictionary<int, long> prioritizedSharedExceptionPeriodOids)
        {
            foreach (long sharedExceptionPeriodOid in prioritizedSharedExceptionPeriodOids.Values)
            {
                // OID 0 means no shared period is attached at that priority, so nothing is loaded
                // for it.
                if (sharedExceptionPeriodOid != 0)
                {
                    dbSharedExceptionPeriod sharedExceptionPeriod;
                    // Throws if the OID does not resolve to a dbSharedExceptionPeriod, which
                    // aborts the whole loop and leaves entries stored so far in the dictionary.
                    LoadBaseTypeDomObject(out sharedExceptionPeriod, UniLockObjectType.SharedExceptionPeriod, sharedExceptionPeriodOid);
                    ExceptionPeriodsContainer allExceptions;
                    // The data-layer result of this call is not inspected; allExceptions is used
                    // as returned.
                    DataLayer.LoadTimeTableExceptions(sharedExceptionPeriod.OID, 0, out allExceptions);
                    var currentExceptions = new ExceptionPeriodsContainer(50);
                    DateTime now = DateTime.Now;
                    // Entries are taken in the order allExceptions holds them, and AddSorted then
                    // orders the kept ones. For example, exceptions ending yesterday, tomorrow and
                    // next week leave two entries.
                    foreach (dbException exception in allExceptions.Elements)
                    {
                        if (exception.PeriodEnd >= now)
                        {
                            currentExceptions.AddSorted(exception);
                        }
                        // Checked after each add, so the kept list never exceeds four entries and
                        // the scan stops early once four are found.
                        if (currentExceptions.Count >= 4)
                        {
                            break;
                        }
                    }
                    // The loaded container is replaced by the trimmed one, so the period returned
                    // to the caller only holds these current entries.
                    sharedExceptionPeriod.ExceptionContainer = currentExceptions;
                    sharedExceptionPeriods[sharedExceptionPeriod.OID] = sharedExceptionPeriod;
                }
            }
        }

        /// <summary>
        /// Ascending comparison on Prioritet, used by LoadSharedExceptions to sort timetable
        /// exceptions before building the priority map.
        /// </summary>
        private int PrioritetsComparison(dbTidstabelUndtagelse timetableException1, dbTidstabelUndtagelse timetableException2)
        {
            return timetableException1.Prioritet.CompareTo(timetableException2.Prioritet);
        }

        #endregion //dbTidstabelUndtagelse

        #region dbKalenderPeriode

        /// <summary>
        /// For a saved calendar, replaces calendarPeriods with the periods of the current
        /// Monday-to-Monday week. For a calendar that IsNewObject reports as unsaved, the caller's
        /// list is left as it was, since nothing can be stored for it yet.
        /// </summary>
        public void LoadCalendarPeriods(ref List<dbKalenderPeriode> calendarPeriods, long specialDayCalendarOid)
        {
            if (!dbBaseTypeID.IsNewObject(specialDayCalendarOid))
            {
                DateTime periodStart, periodEnd;
                GetEditPeriod(DateTime.Now, out periodStart, out periodEnd);
                LoadCalendarPeriods(out calendarPeriods, specialDayCalendarOid, periodStart, periodEnd);
            }
        }

        /// <summary>
        /// Computes the week containing date: periodStart is the preceding or same Monday at
        /// midnight, and periodEnd is seven days later. For example, a Wednesday afternoon gives
        /// daysSinceMonday 2, so Monday 00:00 to the next Monday 00:00.
        /// </summary>
        private void GetEditPeriod(DateTime date, out DateTime periodStart, out DateTime periodEnd)
        {
            DayOfWeek dayOfWeek = date.DayOfWeek;
            int daysSinceMonday;
            // DayOfWeek numbers Sunday as 0, so Sunday is handled separately to count six days
            // back instead of minus one.
            if (dayOfWeek == DayOfWeek.Sunday)
            {
                daysSinceMonday = 6;
            }
            else
            {
                daysSinceMonday = (int)dayOfWeek - 1;
            }
            periodStart = date - TimeSpan.FromDays(daysSinceMonday);
            // Subtracting whole days keeps the time of day, so the date is rebuilt at 00:00; the
            // rebuilt DateTime has DateTimeKind.Unspecified.
            periodStart = new DateTime(periodStart.Year, periodStart.Month, periodStart.Day, 0, 0, 0);
            periodEnd = periodStart + TimeSpan.FromDays(7);
        }

        /// <summary>
        /// Loads the calendar periods of a special-day calendar within the given start and end; an
        /// empty result is accepted.
        /// </summary>
        private void LoadCalendarPeriods(out List<dbKalenderPeriode> calendarPeriods, long specialDayCalendarOid, DateTime periodStart, DateTime periodEnd)
        {
            var result = DataLayer.LoadKalenderPerioder(out calendarPeriods, specialDayCalendarOid, periodStart, periodEnd);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Kalenderperiode),
                PersistFactories.MessageInfo.Get($"{nameof(LoadCalendarPeriods)}  {nameof(specialDayCalendarOid)}={{0}}  {nameof(periodStart)}={{1}}  {nameof(periodEnd)}={{2}}", specialDayCalendarOid, periodStart, periodEnd));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion

        #region dbPollerUserAccount

        /// <summary>
        /// Loads the poller account configured for a program function; an empty result is accepted,
        /// leaving the account as the data layer returned it.
        /// </summary>
        public void LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount)
        {
            var result = DataLayer.LoadPollerUserAccount(programFunction, out pollerUserAccount);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PollerUserAccount), PersistFactories.MessageInfo.Get($"{nameof(LoadPollerUserAccount)}"));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion

        #region dbNavnefeltUdfyldning

        /// <summary>
        /// Loads all picture-path setup entries, then lets DefaultDomData.PicturePathSetup adjust
        /// the list by ref. That call's return value is not inspected.
        /// </summary>
        public void LoadPicturePathSetup(out List<dbNavnefeltUdfyldning> picturePathSetup)
        {
            LoadBaseTypeDomObjects(out picturePathSetup, UniLockObjectType.NavnefeltUdfyldning);
            DefaultDomData.PicturePathSetup(ref picturePathSetup);
        }

        #endregion

        #region dbTidstabelUndtagelse

        /// <summary>
        /// Lists the persons that reference a timetable; an empty result is accepted and yields an
        /// empty usage set.
        /// </summary>
        public void LoadPersonsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid)
        {
            var result = DataLayer.LoadTidsTabelUsers_Personer(out usedBy, timetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(timetableOid), PersistFactories.MessageInfo.Get($"{nameof(LoadPersonsUsingTimetable)}  {nameof(timetableOid)}={{0}}", timetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the person groups that reference a timetable; an empty result is accepted.
        /// </summary>
        public void LoadPersonGroupsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid)
        {
            var result = DataLayer.LoadTidsTabelUsers_PersonGrupper(out usedBy, timetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(timetableOid), PersistFactories.MessageInfo.Get($"{nameof(LoadPersonGroupsUsingTimetable)}  {nameof(timetableOid)}={{0}}", timetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the control points that reference a timetable; an empty result is accepted.
        /// </summary>
        public void LoadControlpointsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid)
        {
            var result = DataLayer.LoadTidsTabelUsers_KPunkter(out usedBy, timetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(timetableOid), PersistFactories.MessageInfo.Get($"{nameof(LoadControlpointsUsingTimetable)}  {nameof(timetableOid)}={{0}}", timetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the DAS groups that reference a timetable; an empty result is accepted.
        /// </summary>
        public void LoadDasGroupsUsingTimetable(out dbOIDDictionary usedBy, long timetableOid)
        {
            var result = DataLayer.LoadTidsTabelUsers_DASGrupper(out usedBy, timetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(timetableOid), PersistFactories.MessageInfo.Get($"{nameof(LoadDasGroupsUsingTimetable)}  timetableOid={{0}}", timetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the other timetables that reference this timetable; an empty result is accepted.
        /// </summary>
        public void LoadTimetablesUsingTimetable(out dbOIDDictionary usedBy, long timetableOid)
        {
            var result = DataLayer.LoadTidsTabelUsers_Tidstabeller(out usedBy, timetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(timetableOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadTimetablesUsingTimetable)}  timetableOid={{0}}", timetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the areas that reference a timetable. Unlike its neighbours, the timetable OID is
        /// the first parameter here and the out dictionary the second.
        /// </summary>
        public void LoadAreasUsingTimetable(long timetableOid, out dbOIDDictionary areasUsingTimeTable)
        {
            var result = DataLayer.LoadTidsTabelUsers_Area(out areasUsingTimeTable, timetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(timetableOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadTimetablesUsingTimetable)}  timetableOid={{0}}", timetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion //dbTidstabelUndtagelse

        #region dbSikkerhedsniveauTidstabel

        /// <summary>
        /// Lists the control points that reference a security-level timetable. The data layer is
        /// called with a fixed false for its third argument.
        /// </summary>
        public void LoadControlpointsUsingSecurityLevelTimetable(out dbOIDDictionary usedBy, long securityLevelTimetableOid)
        {
            var result = DataLayer.LoadSikkerhedsniveauTidstabelUsers_KPunkter(out usedBy, securityLevelTimetableOid, false);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(securityLevelTimetableOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadControlpointsUsingSecurityLevelTimetable)}  {nameof(securityLevelTimetableOid)}={{0}}", securityLevelTimetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the security-level timetables that reference another security-level timetable; an
        /// empty result is accepted.
        /// </summary>
        public void LoadSecurityLevelTimetablesUsingSecurityLevelTimetable(out dbOIDDictionary usedBy, long securityLevelTimetableOid)
        {
            var result = DataLayer.LoadSikkerhedsniveauTidstabelUsers_SikkerhedsniveauTidstabeller(out usedBy, securityLevelTimetableOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(securityLevelTimetableOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadSecurityLevelTimetablesUsingSecurityLevelTimetable)}  {nameof(securityLevelTimetableOid)}={{0}}", securityLevelTimetableOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion //dbSikkerhedsniveauTidstabel

        #region dbDASGroup

        /// <summary>
        /// Loads every DAS group; an empty result is accepted.
        /// </summary>
        public void LoadAllDasGroups(out List<dbDASGroup> dasGroups)
        {
            var result = DataLayer.LoadAllDASGroups(out dasGroups);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.Dasgroup), PersistFactories.MessageInfo.Get($"{nameof(LoadAllDasGroups)}"));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Loads one DAS group together with its alarm setup in a single data-layer call. A missing
        /// group throws because only IsOk is accepted.
        /// </summary>
        public void LoadDasGroup(out dbDASGroup dasGroup, out dbAlarmSetup alarmSetup, long dasGroupOid)
        {
            var result = DataLayer.LoadDASGroup(dasGroupOid, out dasGroup, out alarmSetup);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(dasGroupOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadDasGroup)}  dasGroupOid={{0}}", dasGroupOid));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Lists, by name entries, the control points that use a DAS group; an empty result is
        /// accepted.
        /// </summary>
        public void LoadControlpointsUsingDasGroup(out List<dbBaseTypeName> usedBy, long dasGroupOid)
        {
            var result = DataLayer.LoadDASUsersKPunkter(out usedBy, dasGroupOid);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(dasGroupOid), PersistFactories.MessageInfo.Get($"{nameof(LoadControlpointsUsingDasGroup)}  dasGroupOid={{0}}", dasGroupOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the DAS groups related to this one in two separate lists, usedByOverDas and
        /// usedByUnderDas, from one data-layer call. An empty result is accepted.
        /// </summary>
        public void LoadDasGroupsUsingDasGroup(out List<dbBaseTypeName> usedByOverDas, out List<dbBaseTypeName> usedByUnderDas, long dasGroupOid)
        {
            var result = DataLayer.LoadDASUsersDASGrupper(dasGroupOid, out usedByOverDas, out usedByUnderDas);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(dasGroupOid), PersistFactories.MessageInfo.Get($"{nameof(LoadDasGroupsUsingDasGroup)}  dasGroupOid={{0}}", dasGroupOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion //dbDASGroup

        #region dbAreal

        /// <summary>
        /// Lists the areas that reference a control point, with the control-point OID passed first;
        /// an empty result is accepted.
        /// </summary>
        public void LoadAreasUsingControlPoint(long usingControlPoint, out dbOIDDictionary areasUsingControlPoint)
        {
            var result = DataLayer.LoadAreasUsingControlPoint(usingControlPoint, out areasUsingControlPoint);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(usingControlPoint), PersistFactories.MessageInfo.Get($"{nameof(LoadDasGroupsUsingDasGroup)}  dasGroupOid={{0}}", usingControlPoint));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion //dbArea

        #region dbFaellesUndtagelsesPeriode

        /// <summary>
        /// Lists the timetables that reference a shared exception period; an empty result is
        /// accepted.
        /// </summary>
        public void LoadTimetablesUsingExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid)
        {
            var result = DataLayer.LoadTimetablesUsingSharedExceptionPeriod(sharedExceptionPeriodOid, out usedBy);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadTimetablesUsingExceptionPeriod)}  sharedExceptionPeriodOid={{0}}", sharedExceptionPeriodOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the security-level timetables that reference a shared exception period; an empty
        /// result is accepted.
        /// </summary>
        public void LoadSecurityLevelTimetablesUsingExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid)
        {
            var result = DataLayer.LoadSecuritylevelTimetablesUsingSharedExceptionPeriod(sharedExceptionPeriodOid, out usedBy);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadSecurityLevelTimetablesUsingExceptionPeriod)}  sharedExceptionPeriodOid={{0}}", sharedExceptionPeriodOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the data exchanges of the given exchange type that reference a shared exception
        /// period; an empty result is accepted.
        /// </summary>
        public void LoadDataExchangesUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid, DataExchangeType exchangeType)
        {
            var result = DataLayer.LoadDataExchangesUsingSharedExceptionPeriod(sharedExceptionPeriodOid, exchangeType, out usedBy);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadDataExchangesUsingSharedExceptionPeriod)}  sharedExceptionPeriodOid={{0}}", sharedExceptionPeriodOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the persons that reference a shared exception period; an empty result is accepted.
        /// </summary>
        public void LoadPersonsUsingSharedExceptionPeriod(out dbOIDDictionary usedBy, long sharedExceptionPeriodOid)
        {
            var result = DataLayer.LoadPersonsUsingSharedExceptionPeriod(sharedExceptionPeriodOid, out usedBy);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(sharedExceptionPeriodOid),
                PersistFactories.MessageInfo.Get($"{nameof(LoadPersonsUsingSharedExceptionPeriod)}  sharedExceptionPeriodOid={{0}}", sharedExceptionPeriodOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion

        #region dbDataExport

        /// <summary>
        /// Saves all data-exchange channels of one exchange type, with their items, primary and sub
        /// objects and the prioritized variants, in one data-layer call. On save, the detail
        /// dictionaries are keyed by the channel objects themselves. Any result other than IsOk
        /// throws.
        /// </summary>
        public void SaveDataExchange(List<dbDataExchange> dataExchangeChannels, Dictionary<dbDataExchange, List<dbDataExchangeItem>> dataExchangeItems,
            Dictionary<dbDataExchange, List<dbDataExchangePrimaryObject>> primaryObjects,
            Dictionary<dbDataExchange, List<dbDataExchangeSubObject>> subObjects,
            Dictionary<dbDataExchange, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized,
            Dictionary<dbDataExchange, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType)
        {
            var result = DataLayer.SaveDataExchange(dataExchangeChannels, dataExchangeItems, primaryObjects, subObjects, primaryObjectsPrioritized, subObjectsPrioritized, exchangeType);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Save, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataEksport), PersistFactories.MessageInfo.Get("SaveDataExport"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        /// <summary>
        /// Loads the same structure as SaveDataExchange for one exchange type. On load, the detail
        /// dictionaries come back keyed by long values rather than by channel objects. Only an IsOk
        /// result is accepted, so an empty load throws.
        /// </summary>
        public void LoadDataExchange(out List<dbDataExchange> dataExchangeChannels, out Dictionary<long, List<dbDataExchangeItem>> dataExchangeItems,
            out Dictionary<long, List<dbDataExchangePrimaryObject>> primaryObjects, out Dictionary<long, List<dbDataExchangeSubObject>> subObjects, out Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>> primaryObjectsPrioritized,
            out Dictionary<long, List<dbDataExchangeSubObjectPrioritized>> subObjectsPrioritized, DataExchangeType exchangeType)
        {
            var result = DataLayer.LoadDataExchange(out dataExchangeChannels, out dataExchangeItems, out primaryObjects, out subObjects, out primaryObjectsPrioritized, out subObjectsPrioritized, exchangeType);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.DataEksport), PersistFactories.MessageInfo.Get("LoadDataExport"));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }

        #endregion
        #region dbArea

        /// <summary>
        /// Lists the control points that reference an area; an empty result is accepted.
        /// </summary>
        public void LoadControlpointsUsingArea(long areaOid, out dbOIDDictionary usedByControlpoints)
        {
            var result = DataLayer.LoadControlpointsUsingArea(areaOid, out usedByControlpoints);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(areaOid), PersistFactories.MessageInfo.Get($"{nameof(LoadControlpointsUsingArea)}  {nameof(areaOid)}={{0}}", areaOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        /// <summary>
        /// Lists the DAS groups that reference an area; an empty result is accepted.
        /// </summary>
        public void LoadDasGroupsUsingArea(long areaOid, out dbOIDDictionary usedByDas)
        {
            var result = DataLayer.LoadDasGroupsUsingArea(areaOid, out usedByDas);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(areaOid), PersistFactories.MessageInfo.Get($"{nameof(LoadDasGroupsUsingArea)}  {nameof(areaOid)}={{0}}", areaOid));
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo);
        }

        #endregion

        #region dbLocalControlpointDasInfo
        /// <summary>
        /// Loads a long-to-long map of local DAS area OIDs; only an IsOk result is accepted, so an
        /// empty map reported as an empty result throws.
        /// </summary>
        public void GeLocalDASAreaOid(out Dictionary<long, long> localDasAreaOidDictionary)
        {
            var result = DataLayer.GeLocalDASAreaOidDictionary(out localDasAreaOidDictionary);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.LocalControlpointDasInfo), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectOids)}  objectType={{0}}", UniLockObjectType.LocalControlpointDasInfo));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }
        /// <summary>
        /// Loads the long-to-long map of group DAS area OIDs, with the same IsOk-only rule as the
        /// local variant above.
        /// </summary>
        public void GetGroupDASAreaOid(out Dictionary<long, long> groupDasAreaOidDictionary)
        {
            var result = DataLayer.GetGroupDASAreaOidDictionary(out groupDasAreaOidDictionary);
            var persistInfo = PersistFactories.PersistInfo.Get(result, PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.LocalControlpointDasInfo), PersistFactories.MessageInfo.Get($"{nameof(GetBaseTypeIdObjectOids)}  objectType={{0}}", UniLockObjectType.LocalControlpointDasInfo));
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo);
        }
        #endregion
        #endregion //Utility methods
    }

}
