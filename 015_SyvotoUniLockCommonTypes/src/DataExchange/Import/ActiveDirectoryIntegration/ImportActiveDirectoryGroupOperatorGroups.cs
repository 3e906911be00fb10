/*
 * Extends the directory group with a list of operator groups kept inside an ImportSubObjects
 * wrapper. ConvertMapping adds the group as a prioritized primary object with the driver's item
 * order. It then maps the operator groups under the persisted resource's OID into the plain
 * SubObjects collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ImportActiveDirectoryGroupOperatorGroups : ImportActiveDirectoryGroup
    {
        /// <summary>
        /// Backs OperatorGroups, whose getter and setter dereference it, so the constructors and
        /// Init create it first.
        /// </summary>
        private ImportSubObjects m_OperatorGroups;

        protected ImportActiveDirectoryGroupOperatorGroups()
            : this(0, string.Empty, string.Empty)
        {}

        public ImportActiveDirectoryGroupOperatorGroups(long oid, string resourceId, string name)
            : this(oid, resourceId, name, new List<ImportSubObject>())
        {}

        public ImportActiveDirectoryGroupOperatorGroups(long oid, string resourceId, string name, List<ImportSubObject> operatorGroups)
            : base(oid, resourceId, name)
        {
            Init_Exe(operatorGroups);
        }


        [DataMember]
        public List<ImportSubObject> OperatorGroups
        {
            get { return m_OperatorGroups.SubObjects; }
            set { m_OperatorGroups.SubObjects = value; }
        }


        public override bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping)
        {
            dbDataExchangeExternalResource persistedResource = persistedResources.External.FirstOrDefault(info.Id, ar => ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            var infoConvert = info as ExchangeDriverInfoConvert;
            if (infoConvert != null && persistedResource != null)
            {
                mapping.PrimaryResourcesPrioritized.Add(
                    new dbDataExchangePrimaryObjectPrioritized(info.Oid, infoConvert.SetupType, persistedResource.OID, infoConvert.ItemOrder));

                // Groups with OID 0 are left out: for OIDs 5, 0 and 9, only 5 and 9 are mapped.
                // The filter builds a new list and a new wrapper, so m_OperatorGroups still holds
                // all three.
                var subObjects = new ImportSubObjects(
                    m_OperatorGroups.SubObjects
                        .Where(o => o.OID != 0)
                        .ToList());

                // Unlike the person groups of the access-rights variant, these go into
                // mapping.SubObjects rather than the prioritized list.
                subObjects.ConvertMapping(info.Oid, infoConvert.SetupType, persistedResource.OID, mapping.SubObjects);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Runs the base reset, then starts over with an empty operator group list.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(new List<ImportSubObject>());
        }

        private void Init_Exe(List<ImportSubObject> operatorGroups)
        {
            m_OperatorGroups = new ImportSubObjects(operatorGroups);
        }
    }
}
