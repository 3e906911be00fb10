/*
 * Holds program and database version data as a column-tracked base-type record. Each setter
 * updates its field and then records the value in m_ColumnNameObjects under a key equal to the
 * property name. The constructor sets every property through its setter, so all four columns have
 * entries once it finishes.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// Summary for dbMachineInfo.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbMachineInfo : dbBaseType
    {
        #region Properties

        private UInt16 m_ProgramVersion;

        [DataMember]
        public UInt16 ProgramVersion
        {
            get => this.m_ProgramVersion;
            set => this.m_ColumnNameObjects["ProgramVersion"] = this.m_ProgramVersion = value;
        } // ProgramVersion

        private DateTime m_ProgramRevision;
        [DataMember]
        public DateTime ProgramRevision
        {
            get => this.m_ProgramRevision;
            set => this.m_ColumnNameObjects["ProgramRevision"] = this.m_ProgramRevision = value;
        } // ProgramRevision

        private DateTime m_DatabaseRevision;
        [DataMember]
        public DateTime DatabaseRevision
        {
            get => this.m_DatabaseRevision;
            set => this.m_ColumnNameObjects["DatabaseRevision"] = this.m_DatabaseRevision = value;
        } // DatabaseRevision

        private int m_ProgramBuildNumber;
        [DataMember]
        public int ProgramBuildNumber        {
            get => this.m_ProgramBuildNumber;
            set => this.m_ColumnNameObjects["ProgramBuildNumber"] = this.m_ProgramBuildNumber = value;
        } // ProgramBuildNumber

        #endregion // Properties

        #region Constructors
        public dbMachineInfo()
            : base()
        {
            TypeName = "PC info";
            // The hex literal is 512 in decimal and fits the UInt16 range of 0 to 65535.
            this.ProgramVersion = 0x0200;
            // DateTime.MinValue stands for a revision that has not been set.
            this.ProgramRevision = DateTime.MinValue;
            this.DatabaseRevision = DateTime.MinValue;
            this.ProgramBuildNumber = 0;
            // Qualified in part because this file has no using for the Enums namespace.
            this.ObjectType = Types.DataContracts.Enums.UniLockObjectType.MachineInfo;
        }
        #endregion // Constructors

    } // class dbMachineInfo
} // namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
