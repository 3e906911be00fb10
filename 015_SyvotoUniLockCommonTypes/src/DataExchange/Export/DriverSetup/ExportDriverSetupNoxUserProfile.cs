namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The Nox user profile given to the members of one person group; a profile id of 0 means
    /// none is assigned yet.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class ExportDriverSetupNoxUserProfile : IExportDriverSetupNoxUserProfile
    {
        public ExportDriverSetupNoxUserProfile(long personGroupOid, uint profileId)
        {
            OID = personGroupOid;
            ProfileId = profileId;
        }

        [DataMember]
        public long OID { get; private set; }

        [DataMember]
        public uint ProfileId { get; set; }
    }
}
