/*
 * Converts modem setup rows to ModemSetup domain objects and back. Writing also stamps creation
 * and update times and assigns the same times to the domain object, so both sides agree after the
 * call.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class ModemMapper : IModemMapper
    {
        #region IMapper<ModemSetup,efModemSetups> Members

        public ModemSetup MapToDomainObject(efModemSetups entityObject)
        {
            // A null row yields null, whereas MapToEntityObject throws on null input.
            if (entityObject == null)
            {
                return null;
            }

            var modemSetup = new ModemSetup
                                 {
                                     OID = entityObject.OID,
                                     ObjectName = entityObject.Name,
                                     CreatedTime = entityObject.Created,
                                     UpdatedTime = entityObject.Updated,
                                     InitializationString = entityObject.InitializationString,
                                     Editable = entityObject.Editable,
                                     Hostname = entityObject.IPHostname
                                 };

            // A null port leaves the domain default; a stored value is cast back to ushort, which
            // restores ports above 32767 that were written as negative shorts.
            if (entityObject.IPPort != null)
            {
                modemSetup.IPPort = (ushort)entityObject.IPPort.Value;
            }
            return modemSetup;
        }

        /// <summary>
        /// Copy state to entity object
        /// </summary>
        /// <param name="domainObject">The domain object that will supply state to be copied
        /// to the entity object.</param>
        /// <param name="entityObject">The entity object that will receive updated
        /// or new state.</param>
        public void MapToEntityObject(ModemSetup domainObject, efModemSetups entityObject)
        {
            if (domainObject == null || entityObject == null)
            {
                throw new ArgumentNullException();
            }

            // An object counts as new when its creation time is at or below the database minimum
            // or it has no OID: it gets Created = now and Updated = MinValueDB. Otherwise Created
            // is kept and Updated becomes now.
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

            entityObject.OID = (int)domainObject.OID;
            entityObject.Name = domainObject.ObjectName;
            entityObject.InitializationString = domainObject.InitializationString;
            entityObject.Editable = domainObject.Editable;
            entityObject.IPHostname = domainObject.Hostname;
            // In an unchecked context the ushort port is reinterpreted as a short: 40000 is stored
            // as -25536 and reads back as 40000.
            entityObject.IPPort = (short?)domainObject.IPPort;
        }

        #endregion
    }
}
