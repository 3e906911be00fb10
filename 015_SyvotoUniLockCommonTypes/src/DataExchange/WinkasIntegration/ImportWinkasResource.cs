/*
 * Import definition for one external resource of the Winkas resource type. It holds two
 * collections: prioritised person groups keyed by a uint priority, and unordered shared exception
 * periods. Each collection is wrapped in a helper object that does its own conversion. Convert
 * looks the resource up among the known external resources. On a match it appends a prioritised
 * primary-object row and then has each wrapper add its rows under the matched resource's OID. The
 * public properties read and write the wrappers' SubObjects directly, so the wrappers must exist
 * before any property is touched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.WinkasIntegration
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")] 
    public class ImportWinkasResource : ExchangeExternalResource
    {
        /// <summary>
        /// Wrappers around the two collections; the PersonGroups and SharedExceptionPeriods
        /// properties only pass through to these.
        /// </summary>
        ImportSubObjectsPrioritized m_PersonGroups;
        ImportSubObjects m_SharedExceptionPeriods;
        
        /// <summary>
        /// Пустой конструктор для сериализации
        /// </summary>
        protected ImportWinkasResource():this(0, string.Empty, string.Empty)
        {
        }
        
        public ImportWinkasResource(long dataExchangeOid, string resourceId, string name) :
            this(dataExchangeOid, resourceId, name, new SortedList<uint, ImportSubObjectPrioritized>(), new List<ImportSubObject>())
        {
        }

        public ImportWinkasResource(long dataExchangeOid, string resourceId, string name,
            SortedList<uint, ImportSubObjectPrioritized> personGroups, List<ImportSubObject> sharedExceptionPeriods) :
            base(dataExchangeOid, DataExchangeExternalResourceType.WinkasResource, resourceId, name)
        {
            // Wraps the caller's collections without copying them, so later changes to those
            // collections show through the properties.
            Init_Exe(personGroups, sharedExceptionPeriods);
        }
        
        [DataMember]
        public SortedList<uint, ImportSubObjectPrioritized> PersonGroups
        {
            get { return m_PersonGroups.SubObjects; }
            // Throws if m_PersonGroups has not been created, which is why Init and the
            // constructors build the wrappers first.
            set { m_PersonGroups.SubObjects = value; }
        }
        
        [DataMember]
        public List<ImportSubObject> SharedExceptionPeriods
        {
            get { return m_SharedExceptionPeriods.SubObjects; }
            set { m_SharedExceptionPeriods.SubObjects = value; }
        }
        
        /// <summary>
        /// Returns false and adds nothing to any list when this resource is not among
        /// availableResources; otherwise it appends to resourcesPrioritized, subObjectsPrioritized
        /// and subObjects and returns true. The resources, dataExchangeItems and
        /// subObjects-prioritised-by-resource arguments beyond those three are not touched here.
        /// </summary>
        public bool Convert(long dataExchangeOid, DataExchangeSetupType setupType, uint resourcePriority, List<dbDataExchangeExternalResource> availableResources, List<dbDataExchangePrimaryObject> resources,
            List<dbDataExchangePrimaryObjectPrioritized> resourcesPrioritized, List<dbDataExchangeSubObject> subObjects,
            List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized, List<dbDataExchangeItem> dataExchangeItems)
        {
            // Both ResourceType and ResourceId must match; the first match wins if there are
            // duplicates.
            var availableExternalResource = availableResources.FirstOrDefault(ar => ar.ResourceType == ResourceType && ar.ResourceId == ResourceId);
            if (availableExternalResource != null)
            {
                resourcesPrioritized.Add(new dbDataExchangePrimaryObjectPrioritized(dataExchangeOid, setupType, availableExternalResource.OID, resourcePriority));

                // Both wrappers get the matched resource's database OID rather than this object's
                // ResourceId, tying the sub-object rows to the stored resource.
                m_PersonGroups.Convert(dataExchangeOid, setupType, availableExternalResource.OID, subObjectsPrioritized);
                m_SharedExceptionPeriods.Convert(dataExchangeOid, setupType, availableExternalResource.OID, subObjects);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the base initialisation first, then replaces both wrappers with ones over new empty
        /// collections, discarding any earlier contents.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Init_Exe(new SortedList<uint, ImportSubObjectPrioritized>(), new List<ImportSubObject>());
        }

        private void Init_Exe(SortedList<uint, ImportSubObjectPrioritized> personGroups, List<ImportSubObject> sharedExceptionPeriods)
        {
            m_PersonGroups = new ImportSubObjectsPrioritized(personGroups);
            m_SharedExceptionPeriods = new ImportSubObjects(sharedExceptionPeriods);
        }
    }
}
