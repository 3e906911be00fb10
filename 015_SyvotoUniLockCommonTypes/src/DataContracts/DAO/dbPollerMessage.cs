/*
 * Carries one poller message both as a plain object and as a database row. Every column-backed
 * setter stores the value in its field and, in the same chained assignment, in m_ColumnNameObjects
 * under the column name that GetDataTable declares. The default and typed constructors run Init to
 * give most columns a starting value, while the copy constructor copies only some values and skips
 * Init. Completed and FullSoftware live only on the object and have no column. SameKPunkt groups
 * messages by locality and control point, and ToString prints the ids through ToHex.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System;
    using System.Data;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

    public class dbPollerMessage : dbBaseType
    {
        private PollerMessageType m_Type;
        private long m_ObjectOID;
        private long m_ControlPointOID;
        private long m_LocalityOID;
        private long m_SecondOID;
        private long m_OperatorOID;
        private long m_KeyCode;
        private string m_ObjectName;
        private string m_ComputerName;
        private string m_OperatorName;

        public dbPollerMessage()
        {
            Init();
        }

        /// <summary>
        /// Chains to the default constructor so Init sets the defaults first. The four ids given
        /// here then overwrite those defaults, and each setter also updates its column entry.
        /// </summary>
        public dbPollerMessage(PollerMessageType type, long localityOID, long controlPointOID, long objectOID)
            : this()
        {
            Type = type;
            LocalityOID = localityOID;
            ControlPointOID = controlPointOID;
            ObjectOID = objectOID;
        }

        /// <summary>
        /// Does not chain to this(), so Init never runs. TypeName, ObjectType, FullSoftware,
        /// OperatorOID, OperatorName and ComputerName are not set here, so they keep their field
        /// defaults and this constructor writes no column entries for them.
        /// </summary>
        public dbPollerMessage(dbPollerMessage oldMessage)
        {
            Type = oldMessage.Type;
            ObjectOID = oldMessage.ObjectOID;
            ControlPointOID = oldMessage.ControlPointOID;
            LocalityOID = oldMessage.LocalityOID;
            SecondOID = oldMessage.SecondOID;
            ObjectName = oldMessage.ObjectName;
            KeyCode = oldMessage.KeyCode;
            Completed = oldMessage.Completed;
        }

        public PollerMessageType Type
        {
            get { return m_Type; }
            set { m_ColumnNameObjects["MessageType"] = m_Type = value; }
        }
        public long ObjectOID
        {
            get { return m_ObjectOID; }
            set { m_ColumnNameObjects["ObjectOID"] = m_ObjectOID = value; }
        }

        public long ControlPointOID
        {
            get { return m_ControlPointOID; }
            // The column for the control point is named KPunktOID, matching GetDataTable, rather
            // than the property name.
            set { m_ColumnNameObjects["KPunktOID"] = m_ControlPointOID = value; }
        }

        public long LocalityOID
        {
            get { return m_LocalityOID; }
            set { m_ColumnNameObjects["LocalityOID"] = m_LocalityOID = value; }
        }

        public long SecondOID
        {
            get { return m_SecondOID; }
            set { m_ColumnNameObjects["SecondOID"] = m_SecondOID = value; }
        }

        public long OperatorOID
        {
            get { return m_OperatorOID; }
            set { m_ColumnNameObjects["OperatorOID"] = m_OperatorOID = value; }
        }

        public long KeyCode
        {
            get { return m_KeyCode; }
            set { m_ColumnNameObjects["KeyCode"] = m_KeyCode = value; }
        }

        public string ObjectName
        {
            get { return m_ObjectName; }
            set { m_ColumnNameObjects["ObjectName"] = m_ObjectName = value; }
        }

        public string ComputerName
        {
            get { return m_ComputerName; }
            set { m_ColumnNameObjects["ComputerName"] = m_ComputerName = value; }
        }

        public string OperatorName
        {
            get { return m_OperatorName; }
            set { m_ColumnNameObjects["OperatorName"] = m_OperatorName = value; }
        }

        public IFullSoftware FullSoftware { get; set; }

        public bool Completed { get; set; }

        public static DataTable GetDataTable()
        {
            // Returns a new, empty table whose ten columns are named with the same keys the
            // setters write into m_ColumnNameObjects.
            DataTable dt = new DataTable
            {
                Columns =
                {
                    {"MessageType", typeof (int)},
                    {"ObjectOID", typeof (int)},
                    {"ObjectName", typeof (string)},
                    {"LocalityOID", typeof (int)},
                    {"KPunktOID", typeof (int)},
                    {"SecondOID", typeof (int)},
                    {"KeyCode", typeof (long)},
                    {"OperatorOID", typeof (int)},
                    {"OperatorName", typeof (string)},
                    {"ComputerName", typeof (string)}
                }
            };
            return dt;
        }

        public void CompleteMessage()
        {
            Completed = true;
        }

        public bool SameKPunkt(dbPollerMessage msg)
        {
            // Two messages count as the same control point when both the locality and control
            // point ids match; type, object and the other ids are ignored. For example, locality 5
            // with point 2 matches locality 5 with point 2 whatever each ObjectOID is.
            return (msg.LocalityOID == LocalityOID && msg.ControlPointOID == ControlPointOID);
        }

        public override string ToString()
        {
            return string.Format("{0} : ObjectOID: {1} ({2}), 2ndID: {3}, Lokalitet: {4}, K-Punkt: {5}, Operator: {6} ({7}), Computer: {8} ",
                Type, ObjectOID.ToHex(), ObjectName, SecondOID.ToHex(), LocalityOID.ToHex(), ControlPointOID.ToHex(), OperatorName, OperatorOID.ToHex(), ComputerName);
        }

        private void Init()
        {
            TypeName = "PollerMessage";
            Type = PollerMessageType.Undefined;
            ObjectOID = 0;
            ControlPointOID = 0;
            LocalityOID = 0;
            SecondOID = 0;
            ObjectName = string.Empty;
            KeyCode = 0;
            // A freshly built message counts as completed until something sets Completed to false;
            // the copy constructor carries over the source's flag instead.
            Completed = true;
            ObjectType = UniLockObjectType.PollerMessage;
            FullSoftware = new FullSoftwareType();
        }

    }
}
