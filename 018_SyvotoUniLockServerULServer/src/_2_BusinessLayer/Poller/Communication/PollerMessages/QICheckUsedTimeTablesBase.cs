/*
 * Gives timetable-sync tasks shared helpers that turn timetable changes for one control point into
 * poller messages queued per locality. DeleteTimeTables queues delete messages and drops each
 * table from the engine, SendNewTables queues a timetable and a timetable-exception message per
 * table, and SendDriftString queues one drift message. Engine, message handler and objects finder
 * are resolved from the poller factory on each use, while the message factory is created once in
 * the parameterless constructor that every other constructor chains to.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    public abstract class QICheckUsedTimeTablesBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QICheckUsedTimeTablesBase"/> class.
        /// </summary>
        protected QICheckUsedTimeTablesBase()
        {
            // Every constructor reaches this one through chaining, so the message factory is
            // always set.
            m_PollerMessageFactory = new PollerMessageFactory();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QICheckUsedTimeTablesBase" /> class.
        /// </summary>
        /// <param name="pollerFactory"></param>
        public QICheckUsedTimeTablesBase(IPollerFactory pollerFactory)
            : this()
        {
            m_PollerFactory = pollerFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QICheckUsedTimeTablesBase" /> class.
        /// </summary>
        /// <param name="pollerFactory"></param>
        /// <param name="objectOID"></param>
        public QICheckUsedTimeTablesBase(IPollerFactory pollerFactory, long objectOID)
            : this(pollerFactory)
        {
            ((ICalculationTask)this).ObjectOID = objectOID;
        }

        protected Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine.IPollerEngine
            Engine
        {
            get { return m_PollerFactory.GetPollerEngine();}
        }
        protected IPollerMessageHandler PollerMessageHandler
        {
            get{return m_PollerFactory.GetPollerMessageHandler();}
        }
        protected Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects.IPollerObjectsFinder
            PollerObjectsFinder
        {
            get{return m_PollerFactory.GetPollerObjectsFinder();}
        }

        /// <summary>
        /// For each table OID a delete message is built; it is queued only if a locality number is
        /// found, but the engine removal happens in every case. For example, a table with no
        /// locality number is removed from the engine without any message being sent.
        /// </summary>
        protected void DeleteTimeTables(LDControlPoint controlPoint, long localityOID, IEnumerable<long> tableOids)
        {
            foreach (var tableOid in tableOids)
            {
                // The OID is used as the table number, both for the message and for the lookups
                // below.
                uint tableNumber = (uint)tableOid;
                //	1) Create a delete messages
                dbPollerMessage newMessage = new dbPollerMessage(
                        PollerMessageType.Delete_Timetable,
                        localityOID,
                        controlPoint.OID,
                        tableNumber);
                newMessage.Type = PollerMessageType.Delete_Timetable;
                //  Add timetable object name for receipt
                Timetable table;
                // The object name is filled in only when the timetable is found; otherwise it
                // keeps whatever the constructor gave it.
                if (PollerObjectsFinder.GetTimeTable(tableNumber, out table))
                {
                    newMessage.ObjectName = table.ObjectName;
                }

                byte localityNumber;
                if (m_PollerFactory.GetLocalityNumbers().FindLS10ObjectNumber(UniLockObjectType.Timetable, controlPoint.OID, tableNumber, out localityNumber))
                {
                    // The locality-side object number travels in SecondOID.
                    newMessage.SecondOID = localityNumber;

                    //	2) Add message to queue for sending.
                    PollerMessageHandler.AddSingleLocalityMessage(newMessage);
                }

                //	3) Remove timetable from engine.
                Engine.RemoveUnusedTimeTable(controlPoint, tableNumber);
            }
        }
        /// <summary>
        /// Queues two messages per table, the timetable and then its exceptions, both with the same
        /// object name, which is empty when the table is not found.
        /// </summary>
        protected void SendNewTables(long controlPointOid, long localityOID, IEnumerable<long> tableOids)
        {
            foreach (var tableOid in tableOids)
            {
                byte localityNumber;
                // The lookup result is not checked; localityNumber is passed on as the out
                // parameter leaves it.
                m_PollerFactory.GetLocalityNumbers().FindLS10ObjectNumber(UniLockObjectType.Timetable, controlPointOid, tableOid, out localityNumber);
                dbPollerMessage newMessage = m_PollerMessageFactory.GetTimeTableMessage(tableOid, controlPointOid, localityOID, localityNumber);
                //  Add timetable object name for receipt
                Timetable table;
                string objectname = string.Empty;
                if (PollerObjectsFinder.GetTimeTable(tableOid, out table))
                {
                    objectname = table.ObjectName;
                };
                newMessage.ObjectName = objectname;
                    
                PollerMessageHandler.AddSingleLocalityMessage(newMessage);

                newMessage = m_PollerMessageFactory.GetTimeTableExceptionMessage(tableOid, controlPointOid, localityOID, localityNumber);
                newMessage.ObjectName = objectname;
                PollerMessageHandler.AddSingleLocalityMessage(newMessage);
            }
        }

        /// <summary>
        /// Queues a single drift message for the control point on its locality.
        /// </summary>
        protected void SendDriftString(long controlPointOid, long localityOID)
        {
            dbPollerMessage newMessage = m_PollerMessageFactory.GetDriftMessage(controlPointOid, localityOID);
            PollerMessageHandler.AddSingleLocalityMessage(newMessage);
        }

        private readonly IPollerFactory m_PollerFactory;
        protected IPollerMessageFactory m_PollerMessageFactory;
    }
}
