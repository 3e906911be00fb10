namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One of the fixed Nox operator profiles (administrator or service). The administrator
    /// profile may change the configuration; the service profile may not. The user code is kept
    /// as stored (encrypted).
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ExportDriverSetupNoxOperatorProfile : IExportDriverSetupNoxOperatorProfile
    {
        public ExportDriverSetupNoxOperatorProfile(NoxOperatorProfileType profileType, uint profileId, string userCode)
        {
            ProfileType = profileType;
            ProfileId = profileId;
            UserCode = userCode;
        }

        [DataMember]
        public NoxOperatorProfileType ProfileType { get; private set; }

        [DataMember]
        public uint ProfileId { get; set; }

        [DataMember]
        public string UserCode { get; set; }

        public bool AllowConfig
        {
            get { return ProfileType == NoxOperatorProfileType.Administrator; }
        }

        /// <summary>
        /// Operator profiles use the reserved profile ids.
        /// </summary>
        public bool IsProfileIdValid()
        {
            return ProfileId >= NoxDefinitions.MIN_PROFILE_ID && ProfileId <= NoxDefinitions.MAX_PROFILE_ID;
        }

        public bool IsUserCodePresent()
        {
            return !string.IsNullOrEmpty(UserCode);
        }
    }
}
