using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    /// <summary>
    /// A PollerMessage to fetch a list of used timetables from database and syncronize the control point.
    /// </summary>
    internal class QICheckTimetablesAndSendDrift : QICheckUsedTimeTablesBase, ICalculationTask
    {
        private QICheckTimetablesAndSendDrift() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="QICheckTimetablesAndSendDrift" /> class.
        /// </summary>
        /// <param name="pollerFactory"></param>
        /// <param name="databaseFactory"></param>
        public QICheckTimetablesAndSendDrift(IPollerFactory pollerFactory,
            IDatabaseFactory databaseFactory)
            : base(pollerFactory)
        {
            m_DatabaseFactory = databaseFactory;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="QICheckTimetablesAndSendDrift" /> class.
        /// </summary>
        /// <param name="pollerFactory"></param>
        /// <param name="databaseFactory"></param>
        /// <param name="objectOID"></param>
        public QICheckTimetablesAndSendDrift(IPollerFactory pollerFactory,
            IDatabaseFactory databaseFactory,
            long objectOID)
            : base(pollerFactory, objectOID)
        {
            m_DatabaseFactory = databaseFactory;
        }

        /// <summary>
        /// Brings the control point's timetable list into line with the database and also queues a
        /// drift message. Nothing happens unless the control point is found and the database read
        /// returns OK.
        /// </summary>
        void ICalculationTask.Execute()
        {
            long oid = ObjectOID;

            ILocalityLiveData localityLiveData;
            LDControlPoint controlPoint;
            HashSet<long> dbUsedTables;
            if (PollerObjectsFinder.GetControlUnitAndLiveData(oid, out controlPoint, out localityLiveData) &&
                DataManipulation.Controlpoint.GetListOfUsedTimetablesForKPunkt(oid, out dbUsedTables) == UniLockDBResult.OK)
            {
                var tablesToAdd = new HashSet<long>(dbUsedTables);
                var tableOidsToDelete = new HashSet<long>(controlPoint.TimeTableOIDList);

                // Every OID that is both in the database and on the unit is taken out of both
                // sets. Example: database {1,2,3} and unit {2,3,4} give add {1} and delete {4}.
                foreach (long tableOid in dbUsedTables)
                {
                    //	If a timetable-has the same number at next poll, both will be removed from lists
                    if (tablesToAdd.Contains(tableOid) && tableOidsToDelete.Contains(tableOid))
                    {
                        tablesToAdd.Remove(tableOid);
                        tableOidsToDelete.Remove(tableOid);
                    }
                }

                // If the current tables plus the new ones fit within 50, the adds are sent first.
                // Otherwise the deletes go first so the unit has room before the new tables
                // arrive. The drift message is sent between the two in both cases.
                if (controlPoint.TimeTableOIDList.Count + tablesToAdd.Count <= 50)
                {
                    //	Add new timetables and send updated drift.
                    SendNewTables(controlPoint.OID, localityLiveData.OID, tablesToAdd);
                    SendDriftString(controlPoint.OID, localityLiveData.OID);
                    DeleteTimeTables(controlPoint, localityLiveData.OID, tableOidsToDelete);
                }
                else
                {
                    //	Delete timetables first, and send updated drift.
                    DeleteTimeTables(controlPoint, localityLiveData.OID, tableOidsToDelete);
                    SendDriftString(controlPoint.OID, localityLiveData.OID);
                    SendNewTables(controlPoint.OID, localityLiveData.OID, tablesToAdd);
                }

                // A checksum recalculation is queued only when something actually changed.
                if (tableOidsToDelete.Count > 0 || tablesToAdd.Count > 0)
                {
                    Engine.StartTimetableChecksumCalculation(oid);
                }
                // Runs after the deletes, so the live list always ends up matching the database
                // set.
                controlPoint.RefillTimetables(dbUsedTables);
            }
        }

        public CalculationTaskType QueueType { get { return CalculationTaskType.CheckUsedTimetable; } }
        public long ObjectOID { get; set; }

        #region private members

        private IDataManipulationHandler DataManipulation
        {
            get{return m_DatabaseFactory.GetDataManipulationFactory();}
        }
        private readonly IDatabaseFactory m_DatabaseFactory;

        #endregion
    }
}
