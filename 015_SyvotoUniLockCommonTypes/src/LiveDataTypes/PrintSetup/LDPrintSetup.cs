/*
 * Serializable base for a print setup tied to one database OID and one window, where the window is
 * identified by PC name, operator OID and window number. Those three values live in a private
 * LDPrintSetupWindowId that the public properties read and write through, while OID is kept apart.
 * Both the constructor and the Init override build the window id through Init_Exe, so it exists
 * whichever way an instance starts. Subclasses add their own settings and turn them into
 * dbPrintSetupItem rows, and Convert(out) builds the matching dbPrintSetup header row from the
 * shared identity.
 */
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    /// <summary>
    /// Live Data print setup
    /// </summary>
    [DataContract(Namespace = Namespaces.Namespace)]
    [KnownType(typeof(LDPrintSetupGroup))]
    [KnownType(typeof(LDPrintSetupPerson))]
    [KnownType(typeof(LDPrintSetupControlpoint))]
    [KnownType(typeof(LDPrintSetupSecurityLevelTimetable))]
    [KnownType(typeof(LDPrintSetupTimetable))]
    public abstract class LDPrintSetup : SerializableObject, ILDPrintSetup, ILDPrintSetupWindowId
    {
        /// <summary>
        /// Database Object ID
        /// </summary>
        [DataMember]
        public long OID { get; private set; }

        /// <summary>
        /// PC Name
        /// </summary>
        [DataMember]
        public string PcName
        {
            get { return m_WindowId.PcName; }
            set { m_WindowId.PcName = value; }
        }

        /// <summary>
        /// UniLock operator OID
        /// </summary>
        [DataMember]
        public long OperatorOid
        {
            get { return m_WindowId.OperatorOid; }
            set { m_WindowId.OperatorOid = value; }
        }

        /// <summary>
        /// Window number
        /// </summary>
        [DataMember]
        public UniLockObjectType WindowNumber
        {
            get { return m_WindowId.WindowNumber; }
            set { m_WindowId.WindowNumber = value; }
        }

        /// <summary>
        /// Backing store for PcName, OperatorOid and WindowNumber, which read and write straight
        /// through it. It must be non-null before any of them is used, which is why both the
        /// constructor and Init assign it.
        /// </summary>
        private LDPrintSetupWindowId m_WindowId;

        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="oid">OId</param>
        /// <param name="pcName">PC Name</param>
        /// <param name="operatorOid">Operator Oid</param>
        /// <param name="windowNumber">Window number</param>
        protected LDPrintSetup(long oid, string pcName, long operatorOid, UniLockObjectType windowNumber)
        {
            Init_Exe(oid,
                     pcName,
                     operatorOid,
                     windowNumber);
        }

        /// <summary>
        /// Convert to database object
        /// </summary>
        /// <param name="printSetupItems">Print setup item list</param>
        /// <returns><c>true</c>/<c>false</c></returns>
        public abstract bool Convert(ref System.Collections.Generic.List<dbPrintSetupItem> printSetupItems);
        
        /// <summary>
        /// Convert to database object
        /// </summary>
        /// <param name="printSetup">Print setup</param>
        /// <returns><c>true</c>/<c>false</c></returns>
        public bool Convert(out dbPrintSetup printSetup)
        {
            // Assigned first so the out parameter is null when the dbPrintSetup constructor throws
            // and false is returned.
            printSetup = null;

            try
            {
                printSetup = new dbPrintSetup(OID,
                                              PcName,
                                              OperatorOid,
                                              WindowNumber);
                return true;
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch (System.Exception) { }

            return false;
        }

        /// <summary>
        /// Resets to an empty identity: OID 0, an empty PC name, operator 0 and window number None.
        /// </summary>
        protected override void Init()
        {
            Init_Exe(0L,
                     string.Empty,
                     0L,
                     UniLockObjectType.None);
        }

        /// <summary>
        /// Shared by the constructor and Init so both set OID and replace the window id object in
        /// the same way.
        /// </summary>
        private void Init_Exe(long oid,
                              string pcName,
                              long operatorOid,
                              UniLockObjectType windowNumber)
        {
            OID = oid;

            m_WindowId = new LDPrintSetupWindowId(pcName,
                                                  operatorOid,
                                                  windowNumber);
        }
    }
}
