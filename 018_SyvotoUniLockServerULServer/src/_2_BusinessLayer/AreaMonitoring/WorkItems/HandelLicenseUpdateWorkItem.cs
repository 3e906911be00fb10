using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    /// <summary>
    /// This workitem should be inserted at the first place in the queue when a license change something
    /// eg managedoors and managetimelimit lsettings.
    /// It will calculate expiration times for all existing relations and send notification to monitor clients
    /// </summary>
    internal class HandelLicenseUpdateWorkItem : IWorkItem
    {
        private readonly IModelChangeHelper m_ModelChangeHelper;

        public HandelLicenseUpdateWorkItem(IModelChangeHelper modelChangeHelper)
        {
            m_ModelChangeHelper = modelChangeHelper ?? throw new ArgumentNullException(nameof(modelChangeHelper));
        }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Expiration times are recalculated before notifying clients, so clients receive the
            // updated values.
            m_ModelChangeHelper.UpdateStayExpirationTimeForAllRelations(model);
            m_ModelChangeHelper.SendNotificationsToClients(model);
        }
    }
}
