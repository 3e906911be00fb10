/*
 * Computes the timetable and timetable-exception checksums for one control point through the
 * poller engine, then stores both on that control point's live object. The queue treats it as a
 * CalculateChecksumTimeTable task keyed by ObjectOID. The engine and the objects finder are
 * fetched from the poller factory on every access.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    /// <summary>
    /// A PollerMessage to calculate a checksum 
    /// </summary>
    public class QICalculateChecksum : ICalculationTask
    {
        /// <summary>
        /// Leaves ObjectOID at 0 until it is set.
        /// </summary>
        public QICalculateChecksum(IPollerFactory pollerFactory)
        {
            m_PollerFactory = pollerFactory;
        }

        public QICalculateChecksum(IPollerFactory pollerFactory, long objectOID)
            : this(pollerFactory)
        {
            ObjectOID = objectOID;
        }

        /// <summary>
        /// Explicit implementation, so the type is visible only through ICalculationTask.
        /// </summary>
        CalculationTaskType ICalculationTask.QueueType { get { return CalculationTaskType.CalculateChecksumTimeTable; } }

        public long ObjectOID { get; set; }

        void ICalculationTask.Execute()
        {
            ushort checkSum, checkSumExceptions;

            long oid = ObjectOID;
            // The checksums are always calculated, even if the control point is not found
            // afterwards.
            Engine.CalculateChecksumTimetablesForControlPoint(oid, out checkSum, out checkSumExceptions);

            Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData.ILocalityLiveData localityLiveData;
            Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint.LDControlPoint controlPoint;
            // When the lookup fails the computed checksums are discarded and nothing is stored.
            if (PollerObjectsFinder.GetControlUnitAndLiveData(oid, out controlPoint, out localityLiveData))
            {
                controlPoint.ChecksumTimetables = checkSum;
                controlPoint.ChecksumTimetableExceptions = checkSumExceptions;
            }
        }

        #region private members

        private Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine.IPollerEngine
            Engine
        {
            get
            {
                return m_PollerFactory.GetPollerEngine();
            }
        }
        private Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects.IPollerObjectsFinder
            PollerObjectsFinder
        {
            get
            {
                return m_PollerFactory.GetPollerObjectsFinder();
            }
        }

        private readonly IPollerFactory m_PollerFactory;

        #endregion
    }
}
