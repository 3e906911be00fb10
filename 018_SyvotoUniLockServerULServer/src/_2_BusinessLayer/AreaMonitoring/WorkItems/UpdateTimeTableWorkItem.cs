/*
 * Adds or updates a time table in the area-monitoring model, bundled with its periods and
 * exceptions, then recalculates stay expiration times and notifies clients of each affected
 * person. The caller sets all three properties before ProcessModelChange runs, and a null
 * TimeTable fails when its OID is read.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
	class UpdateTimeTableWorkItem : IWorkItem
	{
		private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;

        public UpdateTimeTableWorkItem(IServerToClientMessageHandler serverToClientMessageHandler)
		{
			m_ServerToClientMessageHandler = serverToClientMessageHandler;
		}

        public dbTidstabel TimeTable { get; set; }

        public List<dbTidsPeriode> TimeTablePeriods { get; set; }

        public List<dbTidstabelUndtagelse> TimeTableExceptions { get; set; }

        public void ProcessModelChange(ModelContainer model)
		{
			if (model == null)
                throw new ArgumentNullException("model");

			//Update/add Timetable
			model.TimeTables[TimeTable.OID] = new TimeTableContainer
                                {
                                    TimeTable = TimeTable, 
                                    TimeTablePeriods = TimeTablePeriods, 
                                    TimeTableExceptions = TimeTableExceptions
                                };

			// The container is built fresh on each run, so the periods and exceptions stored for
			// the same OID are replaced rather than merged. The calculator is created after that
			// write so that it reads the new table.
			var calculator = new ExpirationTimeCalculator(model);
			var persons = calculator.UpdateStayExpirationTimeForAllRelations();

            foreach (var person in persons)
            {
                // With no handler, the recalculated times stay in the model but clients are not
                // told.
                if (m_ServerToClientMessageHandler != null)
                    m_ServerToClientMessageHandler.SendPersonInAreaChangedMessage(person, ObjectChangedEvent.Updated);
            }
		}
	}
}
