using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.TimedTasks
{
    /// <summary>
    /// Timed task token implementation for cleanup log task
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class CleanupLogInvokeSetup : TimedTaskInvokeSetup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CleanupLogInvokeSetup"/> class.
        /// </summary>
        /// <param name="sessionInfo"></param>
        /// <param name="shrinkMode"></param>
        public CleanupLogInvokeSetup(DataContracts.DAO.dbSessionInfo sessionInfo, DataContracts.Enums.DatabaseShrinkMode shrinkMode)
            : base(TimedTaskToken.CleanupLog)
        {
            // Token is fixed to CleanupLog by the base constructor. The setters are private, so
            // these values change only here or when the DataContractSerializer fills the
            // DataMember properties.
            SessionInfo = sessionInfo;
            ShrinkMode = shrinkMode;
        }

        /// <summary>
        /// Gets or sets session info.
        /// </summary>
        /// <value>Session info.</value>
        [DataMember]
        public DataContracts.DAO.dbSessionInfo SessionInfo { get; private set; }

        /// <summary>
        /// Gets or sets log shrink mode
        /// </summary>
        [DataMember]
        public DataContracts.Enums.DatabaseShrinkMode ShrinkMode { get; private set; }
    }
}
