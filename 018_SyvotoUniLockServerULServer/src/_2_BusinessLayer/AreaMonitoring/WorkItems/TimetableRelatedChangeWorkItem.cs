using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    /// <summary>
    /// This workitem should be inserted at the first place in the queue when a timetable
    /// related change occours, eg area allowed entry timeperiod or config area settings.
    /// It will calculate expiration times for all existing relations and send notification to monitor clients
    /// </summary>
    internal class TimetableRelatedChangeWorkItem : IWorkItem
    {
        private readonly IModelChangeHelper m_ModelChangeHelper;

        public TimetableRelatedChangeWorkItem(IModelChangeHelper modelChangeHelper)
        {
            m_ModelChangeHelper = modelChangeHelper ?? throw new ArgumentNullException(nameof(modelChangeHelper));
        }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            // Recalculation comes before notification, so clients never receive the old expiration
            // times.
            m_ModelChangeHelper.UpdateStayExpirationTimeForAllRelations(model);
            m_ModelChangeHelper.SendNotificationsToClients(model);
        }
    }
}
