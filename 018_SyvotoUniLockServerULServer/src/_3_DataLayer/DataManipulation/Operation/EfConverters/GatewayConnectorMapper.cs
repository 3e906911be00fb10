/*
 * Converts gateway connector rows between the Entity Framework object and the GatewayConnector
 * domain object, in both directions. Reading tolerates nulls and unknown enum codes by leaving the
 * domain object's defaults in place. Writing requires both objects, copies every field, and gives
 * the row a new Guid when the domain object has none. The two directions treat null input
 * differently: reading returns null, while writing throws.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    public class GatewayConnectorMapper : ILocalityConnectionMapper, ICreateDomainObjectMapper<GatewayConnector, efGatewayConnectors>, IUpdateEntityObjectMapper<GatewayConnector, efGatewayConnectors>
    {
        #region ICreateDomainObjectMapper<GatewayConnector,efGatewayConnectors> Members

        public GatewayConnector MapToDomainObject(efGatewayConnectors entityObject)
        {
            if (entityObject == null)
            {
                return null;
            }

            // OID and Guid are always copied; each nullable column below is copied only when it
            // holds a value, otherwise the domain property keeps its default.
            var connector = new GatewayConnector { OID = entityObject.OID, Guid = entityObject.Guid };

            // A stored connection method code that is not a defined LocalityConnectionType is
            // ignored, so the domain object keeps its default instead of an undefined enum value.
            if (entityObject.ConnectionMethod != null)
            {
                // Enumeration validieren
                if (Enum.IsDefined(typeof(LocalityConnectionType), (int)entityObject.ConnectionMethod.Value))
                {
                    connector.ConnectionMethod = (LocalityConnectionType)entityObject.ConnectionMethod.Value;
                }
            }

            if (entityObject.COMPort != null)
                connector.PortNumber = entityObject.COMPort.Value;

            if (entityObject.ModemSetupOID != null)
                connector.ModemSetupOid = entityObject.ModemSetupOID.Value;


            if (entityObject.PollingActive != null)
                connector.PollingActive = entityObject.PollingActive.Value;

            if (entityObject.PollingMethod != null)
            {
                // Same rule for the polling method: an undefined code leaves the default in place.
                if (Enum.IsDefined(typeof(PollingMethod), entityObject.PollingMethod.Value))
                {
                    connector.PollingMethod = (PollingMethod)entityObject.PollingMethod.Value;
                }
            }

            return connector;
        }

        #endregion

        #region IUpdateEntityObjectMapper<GatewayConnector,efGatewayConnectors> Members

        /// <summary>
        /// Map a populated GatewayConnector domain object to a
        /// gateway connector entity framework object.
        /// </summary>
        /// <param name="domainObject">The GatewayConnector domain object, to
        /// copy the updated information from.</param>
        /// <param name="entityObject">The gateway connector entity framework
        /// object to update.</param>
        /// <exception cref="ArgumentNullException">When one of the arguments are not set.
        /// Both arguments must NOT be empty.</exception>
        public void MapToEntityObject(GatewayConnector domainObject, efGatewayConnectors entityObject)
        {
            if (entityObject == null || domainObject == null)
            {
                throw new ArgumentNullException();
            }

            // Every field is overwritten, so a domain property left at its default replaces
            // whatever the row held.
            entityObject.OID = (int)domainObject.OID;
            entityObject.ConnectionMethod = (byte)((int)domainObject.ConnectionMethod);
            entityObject.COMPort = domainObject.PortNumber;
            entityObject.ModemSetupOID = (int)domainObject.ModemSetupOid;
            entityObject.PollingActive = domainObject.PollingActive;
            entityObject.PollingMethod = (int)domainObject.PollingMethod;
            // An empty Guid is replaced by a fresh one on the entity only; the domain object keeps
            // Guid.Empty, so a caller needing the stored Guid must read it from the entity.
            if (domainObject.Guid == Guid.Empty)
            {
                entityObject.Guid = Guid.NewGuid();
            }
            else
            {
                entityObject.Guid = domainObject.Guid;
            }
        }

        #endregion
    }
}
