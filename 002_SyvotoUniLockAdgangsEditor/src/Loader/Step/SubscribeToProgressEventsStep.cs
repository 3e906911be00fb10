/*
 * Loader step that hooks the shared event dispatcher's database maintenance progress event and
 * forwards each progress payload to the step's description and progress. ExecuteStep attaches the
 * handler and EndStep detaches it. Both do nothing when the service client or its dispatcher is
 * null, and the step reports Success either way.
 */
using System;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class SubscribeToProgressEventsStep : AELoadStepWithData<string>
    {
        protected override void Describe()
        {
            Name = "Subscribing to progress events";
            Description = "";
        }

        protected override void PrepareStep()
        {
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            if (ULServiceClient.UniqueInstance != null && ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.DatabaseMaintenanceProgressEvent += new Action<ULPollerServerEventArgs>(EventDispatcher_DatabaseMaintenanceProgressEvent);
            }
            rs.State = AELoadStepState.Success;
        }

        void EventDispatcher_DatabaseMaintenanceProgressEvent(ULPollerServerEventArgs obj)
        {
            // Events whose PollerData is not a DatabaseMaintenanceProgress are ignored; for a
            // matching one the same MaintenanceDate value goes to both SetDescription and
            // SignalNewProgress.
            var data = obj.PollerData as DatabaseMaintenanceProgress;
            if (data != null)
            {
                SetDescription(data.MaintenanceDate);
                SignalNewProgress(data.MaintenanceDate);
            }
        }

        protected override UMsgRow GetFailedMessage()
        {
            return new UMsgRow("Kunne ikke abonnere på database vedligehold beskeder");
        }

        public override void EndStep()
        {
            if (ULServiceClient.UniqueInstance != null && ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                // A new delegate over the same instance method compares equal to the one added, so
                // this removal detaches the handler attached in ExecuteStep.
                ULServiceClient.UniqueInstance.EventDispatcher.DatabaseMaintenanceProgressEvent -= new Action<ULPollerServerEventArgs>(EventDispatcher_DatabaseMaintenanceProgressEvent);
            }
        }
    }
}
