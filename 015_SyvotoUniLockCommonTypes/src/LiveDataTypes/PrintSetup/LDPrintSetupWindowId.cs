/*
 * Identifies one print-setup window by PC name, operator OID and the UniLockObjectType window
 * number. The constructor and the Init override both assign all three through Init_Exe.
 */
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    [System.Runtime.Serialization.DataContract(Namespace = LiveDataHelper.DataContractNameSpaceString)]
    public class LDPrintSetupWindowId : SerializableObject, ILDPrintSetupWindowId
    {
        public LDPrintSetupWindowId(string pcName, long operatorOid, UniLockObjectType windowNumber)
        {
            Init_Exe(pcName, operatorOid, windowNumber);
        }

        [System.Runtime.Serialization.DataMember]
        public string PcName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public long OperatorOid { get; set; }

        [System.Runtime.Serialization.DataMember]
        public UniLockObjectType WindowNumber { get; set; }

        protected override void Init()
        {
            // These are the defaults used by Init: an empty PC name, operator 0 and no window
            // type, covering the same three properties the constructor sets.
            Init_Exe(string.Empty, 0, UniLockObjectType.None);
        }

        private void Init_Exe(string pcName, long operatorOid, UniLockObjectType windowNumber)
        {
            PcName = pcName;
            OperatorOid = operatorOid;
            WindowNumber = windowNumber;
        }
    }
}
