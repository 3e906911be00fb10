/*
 * Applies a changed shared exception period to the area-monitoring model, then recalculates stay
 * expiration times and sends an Updated person-in-area message for each person the calculator
 * returns. The model is written before the calculator is built, so the recalculation sees the new
 * period.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
	public class UpdateSharedExceptionPeriodWorkItem : IWorkItem
	{
		private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
	
		public UpdateSharedExceptionPeriodWorkItem(IServerToClientMessageHandler serverToClientMessageHandler)
		{
			m_ServerToClientMessageHandler = serverToClientMessageHandler;
		}

        public dbSharedExceptionPeriod SharedExceptionPeriod { get; set; }

        public void ProcessModelChange(ModelContainer model)
		{
			if (model == null)
                throw new ArgumentNullException("model");

			// The period is keyed by OID, so the property must be set before processing; a null
			// SharedExceptionPeriod throws a NullReferenceException here.
			model.SharedExceptionPeriods[SharedExceptionPeriod.OID] = SharedExceptionPeriod;

			var calculator = new ExpirationTimeCalculator(model);
			var persons = calculator.UpdateStayExpirationTimeForAllRelations();

            foreach (var person in persons)
            {
                if (m_ServerToClientMessageHandler != null)
                    m_ServerToClientMessageHandler.SendPersonInAreaChangedMessage(person, ObjectChangedEvent.Updated);
            }
		}
	}
}
