/*
 * Works like the list-based holder, but keeps the selected external resources in a SortedList
 * keyed by a uint, so every step visits them in ascending key order. ConvertSelection records
 * resources not yet present in the shared ExchangeResources. ConvertMapping passes each resource
 * info derived from the setup type and that resource's own key, and ConvertItems appends items
 * using the unchanged info. Each step runs all resources regardless of earlier failures and
 * returns true only if all succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup
{
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExchangeExternalResourcesPrioritized<TExternalResource> : ExchangeExternalResourcesBase, IExchangeExternalResourcesPrioritized<TExternalResource>
        where TExternalResource : IExchangeExternalResource
    {
        /// <summary>
        /// Defaults to setup type Unknown and an empty SortedList, which cannot hold two resources
        /// under the same key.
        /// </summary>
        protected ExchangeExternalResourcesPrioritized()
                    : this(DataExchangeSetupType.Unknown, new SortedList<uint, TExternalResource>())
        {
        }

        public ExchangeExternalResourcesPrioritized(DataExchangeSetupType setupType, SortedList<uint, TExternalResource> selectedResources)
        {
            Init_Exe(setupType, selectedResources);
        }

        [DataMember]
        public SortedList<uint, TExternalResource> SelectedResources { get; set; }

        public override bool ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources)
        {
            bool success = true;
            foreach (TExternalResource selectedResource in SelectedResources.Values)
            {
                // A resource already recorded under info.Id with the same ResourceType and
                // ResourceId is skipped rather than added again.
                if (!resources.External.Contains(info.Id, sr => sr.ResourceType == selectedResource.ResourceType && sr.ResourceId == selectedResource.ResourceId))
                {
                    success &= selectedResource.ConvertSelection(info, resources);
                }
            }
            return success;
        }

        public override bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping)
        {
            bool success = true;
            foreach (KeyValuePair<uint, TExternalResource> selectedResource in SelectedResources)
            {
                // The key goes to ExchangeDriverInfoConvert.Get, so with keys 1 and 5 the
                // resources receive info built for 1 and then for 5; this is the only step where
                // the key matters.
                success &= selectedResource.Value.ConvertMapping(persistedResources, ExchangeDriverInfoConvert.Get(info, SetupType, selectedResource.Key), mapping);
            }
            return success;
        }

        public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            bool success = true;
            foreach (KeyValuePair<uint, TExternalResource> selectedResource in SelectedResources)
            {
                // The key is ignored here; only the value's items are appended, in ascending key
                // order, with the caller's info unchanged.
                success &= selectedResource.Value.ConvertItems(persistedResources, info, items);
            }
            return success;
        }

        protected override void Init()
        {
            Init_Exe(DataExchangeSetupType.Unknown, new SortedList<uint, TExternalResource>());
        }

        private void Init_Exe(DataExchangeSetupType setupType, SortedList<uint, TExternalResource> selectedResources)
        {
            SetupType = setupType;
            SelectedResources = selectedResources;
        }
    }
}
