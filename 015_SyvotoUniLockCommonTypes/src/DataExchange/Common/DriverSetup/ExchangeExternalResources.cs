/*
 * Holds a list of selected external resources together with a setup type, and passes each
 * conversion step on to every resource in list order. ConvertSelection records resources not yet
 * present in the shared ExchangeResources. ConvertMapping hands each resource driver info derived
 * from the setup type, and ConvertItems appends each resource's items to one shared list. All
 * three run every resource even after a failure and return true only if each call succeeded, so an
 * empty list yields true.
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
    public class ExchangeExternalResources<TExternalResource> : ExchangeExternalResourcesBase, IExchangeExternalResources<TExternalResource>
        where TExternalResource : IExchangeExternalResource
    {
        /// <summary>
        /// Starts with setup type Unknown and an empty list, so the loops below meet a null list
        /// only if SelectedResources is later set to null.
        /// </summary>
        protected ExchangeExternalResources()
                    : this(DataExchangeSetupType.Unknown, new List<TExternalResource>())
        {
        }

        public ExchangeExternalResources(DataExchangeSetupType setupType, List<TExternalResource> selectedResources)
        {
            Init_Exe(setupType, selectedResources);
        }

        [DataMember]
        public List<TExternalResource> SelectedResources { get; set; }

        public override bool ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources)
        {
            bool success = true;
            foreach (TExternalResource selectedResource in SelectedResources)
            {
                // Skips a resource when resources.External.Contains reports an entry under info.Id
                // with the same ResourceType and ResourceId, so a resource selected twice is
                // recorded once.
                if (!resources.External.Contains(info.Id, sr => sr.ResourceType == selectedResource.ResourceType && sr.ResourceId == selectedResource.ResourceId))
                {
                    // Uses &= rather than && so later resources still run after a failure: with
                    // results true, false, true the third call still happens and the method
                    // returns false.
                    success &= selectedResource.ConvertSelection(info, resources);
                }
            }
            return success;
        }

        public override bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping)
        {
            bool success = true;
            foreach (TExternalResource selectedResource in SelectedResources)
            {
                // Each resource receives info built by ExchangeDriverInfoConvert.Get from info and
                // SetupType, not the caller's info itself.
                success = success & selectedResource.ConvertMapping(persistedResources, ExchangeDriverInfoConvert.Get(info, SetupType), mapping);
            }
            return success;
        }

        public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            bool success = true;
            foreach (TExternalResource selectedResource in SelectedResources)
            {
                // Items go into the caller's list, so it grows by what each resource adds, in list
                // order, and keeps them even if a later resource fails.
                success &= selectedResource.ConvertItems(persistedResources, info, items);
            }
            return success;
        }

        protected override void Init()
        {
            Init_Exe(DataExchangeSetupType.Unknown, new List<TExternalResource>());
        }

        private void Init_Exe(DataExchangeSetupType setupType, List<TExternalResource> selectedResources)
        {
            SetupType = setupType;
            SelectedResources = selectedResources;
        }
    }
}
