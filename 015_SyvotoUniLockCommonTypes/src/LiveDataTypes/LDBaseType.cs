/*
 * Holds the identifier and name shared by live-data objects, filled from a blank default, from
 * another ILDBaseType or from a dbBaseTypeName record. Every constructor and CopyProperties call
 * ends in the private two-value CopyProperties_Exe. A null source therefore leaves the current
 * values untouched rather than clearing them.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    [DataContract(Namespace = UniLockDataVersion.XmlNameSpace)]
    public class LDBaseType : ILDBaseType, IUniLockObject
    {
        /// <summary>
        /// A new instance starts with OID 0 and an empty Name.
        /// </summary>
        public LDBaseType()
        {
            CopyProperties_Exe(0L, String.Empty);
        }

        protected LDBaseType(ILDBaseType source)
        {
            CopyProperties_Exe(source);
        }

        protected LDBaseType(dbBaseTypeName source)
        {
            CopyProperties_Exe(source);
        }

        #region Public Properties

        [DataMember]
        public Int64 OID { get; set; }

        [DataMember]
        public string Name { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Virtual so derived types can extend the copy; LDBaseTypeDateInfo adds an overload that
        /// calls this one first.
        /// </summary>
        public virtual void CopyProperties(ILDBaseType source)
        {
            CopyProperties_Exe(source);
        }

        public override string ToString()
        {
            return string.Format("{0} : {1}", OID, Name);
        }
        #endregion

        #region Private Methods

        private void CopyProperties_Exe(dbBaseTypeName source)
        {
            if (source != null)
            {
                CopyProperties_Exe(source.OID, source.ObjectName);
            }
        }

        private void CopyProperties_Exe(ILDBaseType source)
        {
            if (source != null)
            {
                CopyProperties_Exe(source.OID, source.Name);
            }
        }

        private void CopyProperties_Exe(long oid, string name)
        {
            OID = oid;
            Name = name;
        }
        #endregion
    }
}
