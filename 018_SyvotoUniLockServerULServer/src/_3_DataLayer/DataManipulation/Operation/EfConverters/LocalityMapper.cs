using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    // Converts a database Gateway object to a
    // a Domain Gateway object
    public class LocalityMapper : ILocalityMapper
    {
        // Public Methods

        #region Public Methods

        /// <summary>
        /// Convert a Gateway POCO object, to a domain Gateway object.
        /// The Domain Gateway object then is used elsewhere, to transport the
        /// object between applications.
        /// </summary>
        /// <param name="entityObject">The Entity object, that the convert will use to convert
        /// to a Gateway domain object.</param>
        /// <returns>A populated Gateway domain object based upon the supplied entity object.</returns>
        public Gateway MapToDomainObject(efGateways entityObject)
        {
            // Create Gateway
            var gateway = new Gateway
            {
                OID = entityObject.OID,
                ObjectName = entityObject.Name,
                ModemPhoneNumber = entityObject.ModemPhoneNumber,
                Hostname = entityObject.HostName,
                IPEncryptionKey = entityObject.IPEncryptionKey,
                ModemRemoteAccessCode = entityObject.ModemRemoteAccessCode,
                ConnectionOid = entityObject.ConnectionOID ?? 0,
                Guid = entityObject.Guid,
                Note = entityObject.Note,
                PollingActive = entityObject.PollingActive ?? false,
                PollingStartTime = entityObject.PollingStartTime ?? new DateTime(2200, 1, 1, 0, 0, 0),
                PollingEndTime = entityObject.PollingEndTime ?? new DateTime(2200, 1, 1, 23, 59, 0),
                PollingIntervalTime = entityObject.PollingIntervalTime ?? new DateTime(2200, 1, 1, 1, 0, 0),
                PollingAllDay = entityObject.AllDay ?? false,
                IPPort = (ushort)(entityObject.IPPort ?? 7211)
            };

            // Repeats the ConnectionOid assignment from the initializer; a null connection
            // reference maps to 0.
            gateway.ConnectionOid = entityObject.ConnectionOID ?? 0;

            // Created and Updated stay at the gateway's own defaults when the columns are null.
            if (entityObject.Created != null)
            {
                gateway.CreatedTime = entityObject.Created.Value;
            }
            if (entityObject.Updated != null)
            {
                gateway.UpdatedTime = entityObject.Updated.Value;
            }

            // Set defaults and exceptions.
            gateway.CV72Version = CV72Version.Standard;

            // The standard CV72 version is kept when the column is null or holds a value the enum
            // does not define.
            if (entityObject.CV72Version != null)
            {
                var cv72Version = entityObject.CV72Version.Value;
                if (Enum.IsDefined(typeof(CV72Version), cv72Version))
                {
                    gateway.CV72Version = (CV72Version)cv72Version;
                }
            }

            return gateway;
        }

        /// <summary>
        /// The reverse of MapToDomainObject(). Will copy the state of the
        /// Gateway domain object to an Entity object.
        /// </summary>
        /// <param name="entityObject">The Entity object that receives the state.</param>
        /// <param name="domainObject">The Gateway domain object, whose state
        /// is copied to the Entity object.</param>
        public void MapToEntityObject(efGateways entityObject, Gateway domainObject)
        {
            // Null arguments are ignored silently, so callers get no signal that nothing was
            // copied.
            if (entityObject == null || domainObject == null)
            {
                return;
            }

            // A gateway counts as new when it has no OID or its creation time is at or below the
            // database minimum. It is then stamped created now with Updated reset to the database
            // minimum. Otherwise Created is kept and Updated becomes now. Both timestamps are
            // written back to the domain object as well.
            if (domainObject.CreatedTime <= DatetimeExtensions.MinValueDB
                || domainObject.OID == 0)
            {
                entityObject.Created = (domainObject.CreatedTime = DateTime.Now);
                entityObject.Updated = (domainObject.UpdatedTime = DatetimeExtensions.MinValueDB);
            }
            else
            {
                entityObject.Created = domainObject.CreatedTime;
                entityObject.Updated = (domainObject.UpdatedTime = DateTime.Now);
            }

            // When a Locality is imported with a gateway connector coming from another
            // server, the OID of the domain Gateway object may be missing, while the
            // Entity object already holds one.
            // Only a set OID of the domain object is copied to the Entity object;
            // otherwise the domain object takes the OID of the Entity object.
            if (domainObject.OID != 0)
            {
                // This branch runs after the timestamp decision, so an import with OID 0 is still
                // stamped as newly created even though it takes the entity's OID.
                entityObject.OID = (int)domainObject.OID;
            }
            else
            {
                domainObject.OID = entityObject.OID;
            }

            entityObject.Name = domainObject.ObjectName;
            entityObject.PollingActive = domainObject.PollingActive;
            entityObject.PollingStartTime = domainObject.PollingStartTime;
            entityObject.PollingEndTime = domainObject.PollingEndTime;
            entityObject.PollingIntervalTime = domainObject.PollingIntervalTime;
            entityObject.AllDay = domainObject.PollingAllDay;
            entityObject.ModemPhoneNumber = domainObject.ModemPhoneNumber;
            entityObject.HostName = domainObject.Hostname;
            // IPPort is a ushort but the column is a short, so ports above 32767 are stored as
            // negative numbers, for example 40000 becomes -25536. Reading back through the ushort
            // cast restores the value.
            entityObject.IPPort = (short?)domainObject.IPPort;
            entityObject.IPEncryptionKey = domainObject.IPEncryptionKey;
            entityObject.CV72Version = (int)domainObject.CV72Version;
            entityObject.ModemRemoteAccessCode = domainObject.ModemRemoteAccessCode;
            entityObject.ConnectionOID = (int)domainObject.ConnectionOid;
            entityObject.Guid = domainObject.Guid;
            entityObject.Note = domainObject.Note;
        }

        #endregion

    }
}
