/*
 * Describes one Exchange server resource being imported, with its shared exception periods and
 * pre- and post-minute values, and turns it into mapping and item records tied to an already
 * persisted resource. Both conversion methods find the persisted external resource whose
 * ResourceType and ResourceId match this one, and do nothing but return false when there is no
 * match. ConvertMapping adds a primary object and hands the exception periods to the sub-object
 * mapping, while ConvertItems writes the two minute values as items. Init_Exe is the single place
 * that sets the state, used by the constructor chain and by Init.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ImportMsExchangeServerResource : ExchangeExternalResource
    {
        /// <summary>
        /// Backing store for SharedExceptionPeriods. The property reads and writes through it, so
        /// it is null until Init_Exe has run.
        /// </summary>
        private ImportSubObjects m_SharedExceptionPeriods;

        /// <summary>
        /// Chains to the public overloads, giving oid 0, empty id and name, an empty period list
        /// and zero minutes.
        /// </summary>
        protected ImportMsExchangeServerResource() : this(0L, string.Empty, string.Empty)
        {
        }

        public ImportMsExchangeServerResource(long oid, string resourceId, string name)
            : this(oid, resourceId, name, new List<ImportSubObject>(), 0u, 0u)
        {
        }

        public ImportMsExchangeServerResource(long oid, string resourceId, string name,
            List<ImportSubObject> sharedExceptionPeriods, uint preMinutes, uint postMinutes)
            : base(oid, DataExchangeExternalResourceType.MsExchangeServerResource, resourceId, name)
        {
            Init_Exe(sharedExceptionPeriods, preMinutes, postMinutes);
        }

        [DataMember]
        public List<ImportSubObject> SharedExceptionPeriods
        {
            // Passes straight through to the wrapper's list, so this throws NullReferenceException
            // if Init_Exe has not set the field.
            get { return m_SharedExceptionPeriods.SubObjects; }
            set { m_SharedExceptionPeriods.SubObjects = value; }
        }

        [DataMember]
        public uint PreMinutes { get; set; }

        [DataMember]
        public uint PostMinutes { get; set; }

        public override bool ConvertMapping(ExchangeResources persistedResources,
            ExchangeDriverInfo info, ExchangeResourceMapping mapping)
        {
            var persistedResource = persistedResources.External
                .FirstOrDefault(info.Id,
                    ar => ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            // Needs both conditions: the ExchangeDriverInfoConvert cast supplies SetupType, and
            // the match supplies the OID. If either is missing, mapping is left unchanged.
            if (info is ExchangeDriverInfoConvert exchangeInfo && persistedResource != null)
            {
                mapping.PrimaryResources.Add(new dbDataExchangePrimaryObject(
                    info.Oid, exchangeInfo.SetupType, persistedResource.OID));
                // The periods are mapped with the same driver Oid, setup type and persisted OID as
                // the primary object, so they attach to that same resource.
                m_SharedExceptionPeriods.ConvertMapping(info.Oid,
                    exchangeInfo.SetupType, persistedResource.OID, mapping.SubObjects);
                return true;
            }
            return false;
        }

        public override bool ConvertItems(ExchangeResources persistedResources,
            ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            var persistedResource = persistedResources.External
                .FirstOrDefault(info.Id,
                    ar => ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            // Unlike ConvertMapping, this method does not check the type of info.
            if (persistedResource != null)
            {
                // The uint is cast to int, which in the default unchecked context wraps values
                // above int.MaxValue to negative numbers. For example, PreMinutes 15 is stored as
                // 15 under item id 61, and PostMinutes under 62.
                items.Add(new dbDataExchangeItem(info.Oid, 61u, (int)PreMinutes,
                    info.Name.GetItemDescription("PreMinutes",
                        ResourceId), 0u, persistedResource.OID));
                items.Add(new dbDataExchangeItem(info.Oid, 62u, (int)PostMinutes,
                    info.Name.GetItemDescription("PostMinutes",
                        ResourceId), 0u, persistedResource.OID));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calls base.Init first, then resets this type's state to an empty period list and zero
        /// minutes.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(new List<ImportSubObject>(), 0u, 0u);
        }

        /// <summary>
        /// Wraps the given list in a new ImportSubObjects. The list becomes what
        /// SharedExceptionPeriods returns from then on.
        /// </summary>
        private void Init_Exe(List<ImportSubObject> sharedExceptionPeriods, uint preMinutes, uint postMinutes)
        {
            m_SharedExceptionPeriods = new ImportSubObjects(sharedExceptionPeriods);
            PreMinutes = preMinutes;
            PostMinutes = postMinutes;
        }
    }
}
