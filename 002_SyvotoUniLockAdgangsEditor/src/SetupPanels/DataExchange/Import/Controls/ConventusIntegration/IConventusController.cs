/*
 * Defines what a Conventus import controller accepts: the synchronization id, the
 * phone-number-as-key flag, and updates to the currently selected unit. The three
 * UpdateCurrentUnit overloads differ by argument: a priority-to-group-id dictionary, a sequence of
 * shared exception period ids, or a single generic item value chosen by DataExchangeItemIdEnum.
 */
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    
    public interface IConventusController : IBasicController, IViewClear, IViewReset
    {
        IObjectSelectorControllerSort<string> Units { get; }

        void SetSynchronizationId(string synchronizationId);

        void SetUsePhoneNumberAsKey(bool usePhoneNumberAsKey);

        void UpdateCurrentUnit(DataExchangeSetupType setupType, IDictionary<uint/*priority*/, long /*dbPersonnGruppe->ID (oid)*/> personGroupPriorityAndIds);

        void UpdateCurrentUnit(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds);

        void UpdateCurrentUnit<TSubValue>(DataExchangeSetupType setupType, DataExchangeItemIdEnum itemId, TSubValue itemValue);
    }

}
