/*
 * Serializable data contract for a language setting that carries an IETF language tag, an operator
 * id, a PC name and two PC flags; the constructor presets the type and tag.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomLanguage : DomainBase
    {
        public DomLanguage()
            : base()
        {
            // This runs after base(), so it overrides any object type the base constructor
            // assigns.
            ObjectType = UniLockObjectType.Language;
            IetfLanguageTag = "da-DK";
        }

        #region Properties

        [DataMember]
        public bool IsPc { get; set; }

        [DataMember]
        public long OperatorId { get; set; }

        [DataMember]
        public string PcName { get; set; }

        [DataMember]
        public string IetfLanguageTag { get; set; }

        [DataMember]
        public bool IsInstallPc { get; set; }

        #endregion Properties
    }
}
