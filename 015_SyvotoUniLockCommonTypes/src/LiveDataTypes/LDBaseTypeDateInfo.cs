/*
 * Adds creation and change timestamps to the base identifier and name. They are copied from an
 * ILDBaseTypeDateInfo, or from a dbBaseTypeDOM record whose CreatedTime and UpdatedTime map to
 * Created and Changed. Each constructor runs the base copy first and then the date copy, and a
 * null source leaves the dates at their existing values.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    [DataContract(Namespace = UniLockDataVersion.XmlNameSpace)]
    public class LDBaseTypeDateInfo : LDBaseType, ILDBaseTypeDateInfo
    {
        public LDBaseTypeDateInfo()
        {
            // Both dates start at DateTime.MinValue.
            CopyProperties_Exe(DateTime.MinValue, DateTime.MinValue);
        }

        protected LDBaseTypeDateInfo(ILDBaseTypeDateInfo source) : base(source)
        {
            CopyProperties_Exe(source);
        }

        protected LDBaseTypeDateInfo(dbBaseTypeDOM source) : base(source)
        {
            CopyProperties_Exe(source);
        }

        #region Public Properties

        [DataMember]
        public DateTime Created { get; set; }

        [DataMember]
        public DateTime Changed { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// This is an overload, not an override: a caller holding the source as ILDBaseType reaches
        /// only the base copy, so OID and Name change but the dates do not.
        /// </summary>
        public virtual void CopyProperties(ILDBaseTypeDateInfo source)
        {
            base.CopyProperties(source);
            CopyProperties_Exe(source);
        }

        /// <summary>
        /// Unlike the base, prints only the two dates.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} : {1}", Created, Changed);
        }
        #endregion

        #region Private Methods

        private void CopyProperties_Exe(ILDBaseTypeDateInfo source)
        {
            if (source != null)
            {
                CopyProperties_Exe(source.Created, source.Changed);
            }
        }

        private void CopyProperties_Exe(dbBaseTypeDOM source)
        {
            if (source != null)
            {
                CopyProperties_Exe(source.CreatedTime, source.UpdatedTime);
            }
        }

        private void CopyProperties_Exe(DateTime created, DateTime changed)
        {
            this.Created = created;
            this.Changed = changed;
        }

        #endregion
    }
}
