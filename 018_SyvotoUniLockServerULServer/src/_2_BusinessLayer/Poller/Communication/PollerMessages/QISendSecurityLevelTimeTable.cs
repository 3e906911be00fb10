/*
 * A calculation task for the control unit identified by ObjectOID. It queues two poller messages
 * built by the message factory: the security-level exceptions first, then the security-level
 * timetable, both for the control point's SecurityLevelTimetableOID. If no control unit is found,
 * nothing is queued. Execute and QueueType are implemented explicitly, so they can only be reached
 * through ICalculationTask.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    internal class QISendSecurityLevelTimeTable : QICheckUsedTimeTablesBase, ICalculationTask
    {
        public QISendSecurityLevelTimeTable(IPollerFactory pollerFactory) : base(pollerFactory)
        {
            
        }

        public QISendSecurityLevelTimeTable(IPollerFactory pollerFactory, long objectOID) : base(pollerFactory, objectOID)
        {

        }

        void ICalculationTask.Execute()
        {
            long koid = ((ICalculationTask)this).ObjectOID;
            if (PollerObjectsFinder.GetControlUnit(koid, out LDControlPoint controlPoint)) 
            {
                // The exception message is added before the timetable message, so the buffer holds
                // them in that order. The trailing 0 is passed to the factory as it stands.
                dbPollerMessage message = m_PollerMessageFactory.GetSecurityLevelExceptionMessage(
                    controlPoint.SecurityLevelTimetableOID, controlPoint.OID, controlPoint.LocalityOID, 0);
                PollerMessageHandler.AddSingleLocalityMessage(message);

                message = m_PollerMessageFactory.GetSecurityLevelTimeTableMessage(
                    controlPoint.SecurityLevelTimetableOID, controlPoint.OID, controlPoint.LocalityOID);
                PollerMessageHandler.AddSingleLocalityMessage(message);
            }
        }

        CalculationTaskType ICalculationTask.QueueType => CalculationTaskType.SendSecurityLevelTimeTable;

        public long ObjectOID { get; set; }
    }
}
