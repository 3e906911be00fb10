/*
 * Holds a named, timestamped, enabled-or-not setup record and offers a static operator-name check.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class OperatorModuleSetup : DomainBase
    {
        public OperatorModuleSetup()
        {
            this.Name = string.Empty;
            this.ObjectType = UniLockObjectType.OperatoerAdgangskodeOprettet;
        }

        #region Properties
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public bool Enabled { get; set; }
        #endregion Properties

        /// <summary>
        /// Returns true only for a non-empty name with at least one space and no digit or other
        /// numeric character: "Ann Lee" passes, "Ann" and "Ann 2" fail, and null returns false.
        /// </summary>
        public static bool IsValidOperatorName(string operatorName)
        {
            if (!string.IsNullOrEmpty(operatorName) && operatorName.Contains(" "))
            {
                return operatorName.All(chr => !char.IsDigit(chr) && !char.IsNumber(chr));
            }
            return false;
        }
    }
}
