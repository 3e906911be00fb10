/*
 * Carries one operator session's settings as a data contract: an OID, a program number, an
 * optional group-membership Guid, the PC name and the screen size. The constructor zeroes the
 * identifiers and reads the size from the primary display through Windows Forms. The
 * DataContractSerializer does not run constructors, so deserialized instances get their values
 * from the message instead.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class OperatorSessionConfiguration
    {
        public OperatorSessionConfiguration ()
        {
            this.OID = 0;
            this.ProgramNumber = 0;
            this.OperatorGroupMembershipGuid = null;
            this.PCName = string.Empty;
            //finder primary display
            this.ScreenResolutionX = Screen.PrimaryScreen.Bounds.Width;
            this.ScreenResolutionY = Screen.PrimaryScreen.Bounds.Height;
        }

        [DataMember]
        public long OID
        {
            get; set;
        }
        [DataMember]
        public Int16 ProgramNumber
        {
            get; set;
        }
        [DataMember]
        public Guid? OperatorGroupMembershipGuid
        {
            get; set;
        }
        [DataMember]
        public string PCName
        {
            get; set;
        }
        [DataMember]
        public int? ScreenResolutionX
        {
            get; set;
        }
        [DataMember]
        public int? ScreenResolutionY
        {
            get; set;
        }
    }
}
