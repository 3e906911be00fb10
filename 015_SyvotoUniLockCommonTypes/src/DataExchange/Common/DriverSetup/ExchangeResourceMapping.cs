/*
 * Holds five lists of exchange database objects: primary objects and sub-objects, each in plain
 * and prioritized form, plus resource bridges. It does no work on them; callers fill and read the
 * settable lists directly.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    public class ExchangeResourceMapping
    {
        /// <summary>
        /// Starts with five empty lists, so callers can add to them without null checks.
        /// </summary>
        public ExchangeResourceMapping() : this(new List<dbDataExchangePrimaryObject>(), new List<dbDataExchangePrimaryObjectPrioritized>(), new List<dbDataExchangeSubObject>(), new List<dbDataExchangeSubObjectPrioritized>(), new List<DomDataExchangeResourceBridge>()) { }


        /// <summary>
        /// Each list is kept by reference rather than copied, and no argument is checked for null.
        /// </summary>
        public ExchangeResourceMapping(List<dbDataExchangePrimaryObject> primaryResources, List<dbDataExchangePrimaryObjectPrioritized> primaryResourcesPrioritized, List<dbDataExchangeSubObject> subObjects, List<dbDataExchangeSubObjectPrioritized> subObjectsPrioritized, List<DomDataExchangeResourceBridge> mappedResources)
        {
            PrimaryResources = primaryResources;
            PrimaryResourcesPrioritized = primaryResourcesPrioritized;            
            SubObjects = subObjects;
            SubObjectsPrioritized = subObjectsPrioritized;
            MappedResources = mappedResources;
        }


        public List<dbDataExchangePrimaryObject> PrimaryResources { get; set; }


        public List<dbDataExchangePrimaryObjectPrioritized> PrimaryResourcesPrioritized { get; set; }


        public List<dbDataExchangeSubObject> SubObjects { get; set; }


        public List<dbDataExchangeSubObjectPrioritized> SubObjectsPrioritized { get; set; }


        public List<DomDataExchangeResourceBridge> MappedResources { get; set; }
    }
}
