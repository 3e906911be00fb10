/*
 * A queued calculation task. When executed, it looks up the control unit and locality for its
 * ObjectOID and adds a get-all-persons poller message for them to the message handler. If the
 * lookup fails, nothing is queued. The message handler and the object finder are fetched from the
 * poller factory each time they are used.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages
{
    public class QISendAllKeys : ICalculationTask
    {
        private readonly IPollerFactory m_PollerFactory;

        public QISendAllKeys(IPollerFactory pollerFactory)
        {
            m_PollerFactory = pollerFactory;
        }
        /// <summary>
        /// ObjectOID is a public auto-property, so setting it through the interface sets the same
        /// value that Execute reads.
        /// </summary>
        public QISendAllKeys(IPollerFactory pollerFactory, long objectOID)
            : this(pollerFactory)
        {
            ((ICalculationTask)this).ObjectOID = objectOID;
        }

        public CalculationTaskType QueueType
        {
            get { return CalculationTaskType.SendAllKeys; }
        }


        public long ObjectOID { get; set; }

        public void Execute()
        {
            if (PollerObjectsFinder.GetControlUnitAndLocality(
                    ObjectOID, out LDControlPoint controlPoint,
                    out ILocality locality
            ))
            {
                // The message carries the locality OID and the control point OID, with 0 as the
                // object OID.
                dbPollerMessage message = new dbPollerMessage(PollerMessageType.eGetAllPersons, locality.OID, controlPoint.OID, default(long));
                PollerMessageHandler.AddSingleLocalityMessage(message);
            }
        }

        private IPollerMessageHandler PollerMessageHandler => m_PollerFactory.GetPollerMessageHandler();

        private Objects.IPollerObjectsFinder PollerObjectsFinder => m_PollerFactory.GetPollerObjectsFinder();
    }
}
