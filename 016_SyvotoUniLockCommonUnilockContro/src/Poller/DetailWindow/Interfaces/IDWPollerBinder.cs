/*
 * Contract that binds a detail view to one poller source: Datasource and ActiveOID say what is
 * shown, UpdateAllControls and ClearControls refresh or empty the view, HasValidData reports the
 * data state, and OnDataSourceUpdated receives a new item for a given OID.
 */
using System;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces
{
    public interface IDWPollerBinder
    {
        bool HasValidData { get; }
        PLPollerObject Datasource { get; set; }
        Int64 ActiveOID { get; set; }
        void UpdateAllControls();
        void ClearControls();
        void OnDataSourceUpdated(Int64 oid, IPLPollerItem newSource);
    }
}
