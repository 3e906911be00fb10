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
    public class QICheckUsedTimetables : QICheckUsedTimeTablesBase, ICalculationTask
    {
        private QICheckUsedTimetables() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="QICheckUsedTimetables" /> class.
        /// </summary>
        /// <param name="pollerFactory"></param>
        /// <param name="databaseFactory"></param>
        public QICheckUsedTimetables(IPollerFactory pollerFactory,
            IDatabaseFactory databaseFactory)
            : base(pollerFactory)
        {
            m_DatabaseFactory = databaseFactory;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="QICheckUsedTimetables" /> class.
        /// </summary>
        /// <param name="pollerFactory"></param>
        /// <param name="databaseFactory"></param>
        /// <param name="objectOID"></param>
        public QICheckUsedTimetables(IPollerFactory pollerFactory,
            IDatabaseFactory databaseFactory,
            long objectOID)
            : base(pollerFactory, objectOID)
        {
            m_DatabaseFactory = databaseFactory;
        }

        /// <summary>
        /// Same sync as the drift variant, except no drift message is sent and deletes are always
        /// sent before adds, with no check against the 50-table limit.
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
                HashSet<long> tablesToAdd = new HashSet<long>(dbUsedTables);
                HashSet<long> tableOidsToDelete = new HashSet<long>(controlPoint.TimeTableOIDList);

                foreach (var tableOid in dbUsedTables)
                {
                    // The OID is truncated to uint, and that number is what gets looked up in the
                    // sets of long. An OID above uint.MaxValue turns into a different value, so it
                    // is never matched and stays in both lists.
                    uint tableNumber = (uint)tableOid;
                    //	If a timetable-has the same number at next poll, both will be removed from lists
                    if (tablesToAdd.Contains(tableNumber) && tableOidsToDelete.Contains(tableNumber))
                    {
                        tablesToAdd.Remove(tableNumber);
                        tableOidsToDelete.Remove(tableNumber);
                    }
                }

                //	Delete unused timetables
                DeleteTimeTables(controlPoint, localityLiveData.OID, tableOidsToDelete);

                //	Add new timetables
                SendNewTables(controlPoint.OID, localityLiveData.OID, tablesToAdd);

                if (tableOidsToDelete.Count > 0 || tablesToAdd.Count > 0)
                {
                    Engine.StartTimetableChecksumCalculation(oid);
                }
                // The live list is replaced with the database set only after the messages have
                // been queued.
                controlPoint.RefillTimetables(dbUsedTables);
            }
        }

        CalculationTaskType ICalculationTask.QueueType { get { return CalculationTaskType.CheckUsedTimetable; } }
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
