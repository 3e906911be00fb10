/*
 * Replaces the whole special-day calendar in the area-monitoring model, then recalculates stay
 * expiration times for all relations and sends an Updated person-in-area message for each person
 * the calculator returns.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
	class UpdateSpecialDayCalendarWorkItem : IWorkItem
	{
		private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;
	
		public UpdateSpecialDayCalendarWorkItem(IServerToClientMessageHandler serverToClientMessageHandler)
		{
			m_ServerToClientMessageHandler = serverToClientMessageHandler;
		}

        public SpecialDayCalendarContainer SpecialDayCalendar { get; set; }

        public void ProcessModelChange(ModelContainer model)
		{
			if (model == null)
                throw new ArgumentNullException("model");

			// The calendar is swapped as a whole rather than merged, and a null SpecialDayCalendar
			// is assigned as it is.
			model.SpecialDayCalendar = SpecialDayCalendar;

			var calculator = new ExpirationTimeCalculator(model);
			var persons = calculator.UpdateStayExpirationTimeForAllRelations();

            foreach (var person in persons)
            {
                // A null handler only suppresses client messages; the model change and the
                // recalculation have already happened.
                if (m_ServerToClientMessageHandler != null)
                    m_ServerToClientMessageHandler.SendPersonInAreaChangedMessage(person, ObjectChangedEvent.Updated);
            }
		}
	}
}
