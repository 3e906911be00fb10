using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// An operator action has a few public actions that uses the combination of the action parameter and the relevant overload constructor.
    /// 
    /// An instance of this class constitutes an operator action that can either apply to the operator
    /// him/herself, e.g. editing his/her group membership, or to another object. In which case the
    /// ObjectType will be set to indicate what kind of object the operator acted upon (or suffered) and with
    /// the object OID if applicable.
    /// The object name is a string with the target operator's name and object name if applicable.
    /// The ObjectGuid is the unique id of the target operator if applicable.
    /// Valid constructors: no object, object type & OID, object type & name, object OID & name & guid, object OID & name, object OID.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbOperatorAction
    {
        #region Constructors
        /// <summary>
        /// Standardized way to register operator action on objects
        /// Possible actions:
        /// MenuEditClick
        /// ListBoxItemDoubleClick
        /// ListBoxItemSelectionChanged
        /// NewObjectButtonClick
        /// CopyObjectButtonClick
        /// ToRefrigeratedObjectButtonClick
        /// DeleteObjectButtonClick
        /// EditCommandClick
        /// DirectEditCommandClick
        /// UpdateObjectClick
        /// CancelChangesClick
        /// </summary>
        /// <param name="action"></param>
        /// <param name="objectType"></param>
        public dbOperatorAction(PollingLogNumber action, UniLockObjectType objectType)
        {
            // All constructors go through SetOperatorAction, so fields that are left out get its
            // defaults.
            this.SetOperatorAction(action, objectType);
        }

        /// <summary>
        /// Standardized way to register operator action on objects
        /// Possible actions:
        /// MenuEditClick
        /// ListBoxItemDoubleClick
        /// ListBoxItemSelectionChanged
        /// NewObjectButtonClick
        /// CopyObjectButtonClick
        /// ToRefrigeratedObjectButtonClick
        /// DeleteObjectButtonClick
        /// EditCommandClick
        /// DirectEditCommandClick
        /// UpdateObjectClick
        /// CancelChangesClick
        /// </summary>
        /// <param name="action"></param>
        /// <param name="objectType"></param>
        /// <param name="objectOid"></param>
        public dbOperatorAction(PollingLogNumber action, UniLockObjectType objectType, long objectOid)
        {
            this.SetOperatorAction(action, objectType, objectOid);
        }


        /// <summary>
        /// Standardized way to register operator action on objects
        /// Possible actions:
        /// MenuEditClick
        /// ListBoxItemDoubleClick
        /// ListBoxItemSelectionChanged
        /// NewObjectButtonClick
        /// CopyObjectButtonClick
        /// ToRefrigeratedObjectButtonClick
        /// DeleteObjectButtonClick
        /// EditCommandClick
        /// DirectEditCommandClick
        /// UpdateObjectClick
        /// CancelChangesClick
        /// </summary>
        /// <param name="action"></param>
        /// <param name="objectType"></param>
        /// <param name="objectName"></param>
        public dbOperatorAction(PollingLogNumber action, UniLockObjectType objectType, string objectName)
        {
            this.SetOperatorAction(action, objectType, objectName: objectName);
        }


        /// <summary>
        /// Standardized way to register operator action on objects
        /// Possible actions:
        /// MenuEditClick
        /// ListBoxItemDoubleClick
        /// ListBoxItemSelectionChanged
        /// NewObjectButtonClick
        /// CopyObjectButtonClick
        /// ToRefrigeratedObjectButtonClick
        /// DeleteObjectButtonClick
        /// EditCommandClick
        /// DirectEditCommandClick
        /// UpdateObjectClick
        /// CancelChangesClick
        /// </summary>
        /// <param name="action"></param>
        /// <param name="objectOid"></param>
        /// <param name="objectName"></param>
        /// <param name="objectGuid"></param>
        public dbOperatorAction(PollingLogNumber action, long objectOid, string objectName, System.Guid objectGuid)
        {
            // This overload passes no object type, so the type is derived from objectOid.
            this.SetOperatorAction(action, objectOID: objectOid, objectName: objectName, objectGuid: objectGuid);
        }


        /// <summary>
        /// Standardized way to register operator action on objects
        /// Possible actions:
        /// MenuEditClick
        /// ListBoxItemDoubleClick
        /// ListBoxItemSelectionChanged
        /// NewObjectButtonClick
        /// CopyObjectButtonClick
        /// ToRefrigeratedObjectButtonClick
        /// DeleteObjectButtonClick
        /// EditCommandClick
        /// DirectEditCommandClick
        /// UpdateObjectClick
        /// CancelChangesClick
        /// </summary>
        /// <param name="action"></param>
        /// <param name="objectOid"></param>
        /// <param name="objectName"></param>
        public dbOperatorAction(PollingLogNumber action, long objectOid, string objectName)
        {
            // Type derived from the OID; ObjectGuid stays empty.
            this.SetOperatorAction(action, objectOID: objectOid, objectName: objectName);
        }


        /// <summary>
        /// Standardized way to register operator action on objects
        /// Possible actions:
        /// MenuEditClick
        /// ListBoxItemDoubleClick
        /// ListBoxItemSelectionChanged
        /// NewObjectButtonClick
        /// CopyObjectButtonClick
        /// ToRefrigeratedObjectButtonClick
        /// DeleteObjectButtonClick
        /// EditCommandClick
        /// DirectEditCommandClick
        /// UpdateObjectClick
        /// CancelChangesClick
        /// </summary>
        /// <param name="action"></param>
        /// <param name="objectOid"></param>
        public dbOperatorAction(PollingLogNumber action, long objectOid)
        {
            // With only an OID, both the type and the name come from the defaults: the type is
            // derived and the name is null.
            this.SetOperatorAction(action, objectOID: objectOid);
        }

        /// <summary>
        /// Defaults: None type, OID 0, null name, empty Guid. Each constructor overrides only what
        /// it passes.
        /// </summary>
        private void SetOperatorAction(PollingLogNumber action, UniLockObjectType objectType = UniLockObjectType.None, long objectOID = default(long), string objectName = null, System.Guid objectGuid = default(System.Guid))
        {
            this.Action = action;
            // The OID is stored before the type branch, which may need it.
            this.ObjectOID = objectOID;
            this.ObjectName = objectName;
            // if no object type has been defined in the constructor, derive it from the OID
            if (objectType == UniLockObjectType.None)
            {
                // When only a type and name are given, objectOID is 0, so the type is derived from
                // OID 0.
                this.ObjectType = UniLockOID.GetTypeFromOID(objectOID);
            }
            else
            {
                this.ObjectType = objectType;
            }
            // An empty Guid is never assigned, so ObjectGuid keeps any value it already had.
            if (objectGuid != default(System.Guid))
            {
                this.ObjectGuid = objectGuid;
            }
        }
        #endregion // Constructors

        #region Properties
        /// <summary>
        /// The operator action - e.g. clicking a toolbutton or making a selection from a list
        /// </summary>
        [DataMember]
        public PollingLogNumber Action { get; private set; }
        /// <summary>
        /// The type of object being acted upon
        /// </summary>
        [DataMember]
        public UniLockObjectType ObjectType { get; private set; }
        /// <summary>
        /// The OID of the object being acted upon, if any
        /// </summary>
        [DataMember]
        public long ObjectOID { get; private set; }
        /// <summary>
        /// Name of the object being acted upon, if any
        /// </summary>
        [DataMember]
        public string ObjectName { get; private set; }

        /// <summary>
        /// The Guid of the operator - only relevant for events regarding the operator
        /// </summary>
        [DataMember]
        public System.Guid ObjectGuid { get; set; }
        
        #endregion // Properties
    }
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
