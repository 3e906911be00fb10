/*
 * Describes a SQL server and its data and log databases for transfer over a data contract.
 * ULConnectedDbInfo derives AllConnected from the Present flags of its two ULDbInfo parts. Each of
 * those flags is in turn derived from the database name, the file and the offline state.
 * ULConnectedDbServerInfo pairs a DbServerInfo status with an instance name and renders the status
 * as Danish display text.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Admin
{
    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    public class ULConnectedDbInfo
    {
        public ULConnectedDbInfo(string sqlServerHost)
        {
            // Both start as empty ULDbInfo objects, which report Present false, so a new instance
            // reports AllConnected false.
            DataDb = new ULDbInfo();
            LogDb = new ULDbInfo();
            Host = sqlServerHost;
        }

        [DataMember]
        public ULDbInfo DataDb { get; set; }

        [DataMember]
        public ULDbInfo LogDb { get; set; }
        
        [DataMember]
        public string Host { get; set; }

        [DataMember]
        public bool AllConnected { 
            get { return LogDb.Present && DataDb.Present; }
            // The empty setter lets this computed value be a data member. Any value that arrives
            // on deserialization is discarded, and the getter recomputes it from LogDb and DataDb.
            set { }
        }
    }
    
    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    public class ULDbInfo
    {
        public ULDbInfo()
        {
            DatabaseName = null;
            DatabaseFile = null;
        }

        [DataMember]
        public bool Present
        {
            // True only when the name and the file are both non-empty and the database is not
            // offline. For example, name "X", a file set and IsOffline true gives false.
            get { return !string.IsNullOrEmpty(DatabaseName) && !string.IsNullOrEmpty(DatabaseFile) && !IsOffline; }
            set { }
        }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string DatabaseFile { get; set; }

        [DataMember]
        public bool IsOffline { get; set; }
    }

    [DataContract(Namespace = NamespaceConstants.GLOBAL_DATACONTRACT_NAMESPACE_ATTR)]
    public class ULConnectedDbServerInfo
    {
        [DataMember]
        public DbServerInfo Status;

        [DataMember]
        public string Instance;

        public override string ToString()
        {
            string s = string.Empty;
            // A status without a case here yields an empty string.
            switch (Status)
            {
                case DbServerInfo.NotConfigured:
                    s = "Ikke konfigureret";
                    break;
                case DbServerInfo.Stopped:
                    s = "Stoppet";
                    break;
                case DbServerInfo.Ready:
                    s = "OK";
                    break;
                case DbServerInfo.ConnectionFailed:
                    s = "Forbindelses fejl";
                    break;
                case DbServerInfo.UnknownError:
                    s = "Ukendt fejl";
                    break;
                case DbServerInfo.NoneInstalled:
                    s = "Ikke installeret";
                    break;
            }
            return s;
        }
    }
}
