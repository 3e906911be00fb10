/*
 * Links an operator to a program module with a right value as a column-tracked base-type record.
 * Each setter updates its field and records the value in m_ColumnNameObjects under a column key.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// dbOperatoerModulRettighed
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbOperatoerModulRettighed : dbBaseTypeDOM
    {
        #region Properties
        private uint m_OperatorOid;
        [DataMember]
        public uint OperatorOid
        {
            get => this.m_OperatorOid;
            // The keys "Operatoer_OID", "ProgramModul_OID" and "Rettighed" differ from the
            // property names, so a rename must keep them.
            set => this.m_ColumnNameObjects["Operatoer_OID"] = this.m_OperatorOid = value;
        } // OperatorOid

        private uint m_ProgramModuleOid;
        [DataMember]
        public uint ProgramModuleOid
        {
            get => this.m_ProgramModuleOid;
            set => this.m_ColumnNameObjects["ProgramModul_OID"] = this.m_ProgramModuleOid = value;
        } // ProgramModuleOID

        private int m_Right;
        [DataMember]
        public int Right
        {
            get => this.m_Right;
            set => this.m_ColumnNameObjects["Rettighed"] = this.m_Right = value;
        } // Right
        #endregion // Properties

        #region Constructors
        /// <summary>
        /// This constructor sets no tracked property, so it adds no column entries.
        /// </summary>
        public dbOperatoerModulRettighed()
            : base()
        {
            TypeName = "Operatør modulrettighed";
            this.ObjectType = UniLockObjectType.OperatoerModulRettighed;
        } // dbOperatoerModulRettighed()
        #endregion // Constructors
    } // dbOperatoerModulRettighed
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
