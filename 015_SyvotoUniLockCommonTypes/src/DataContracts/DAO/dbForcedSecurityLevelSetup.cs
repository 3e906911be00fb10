/*
 * Describes one forced security level setup for a control point as a dbBaseType: a security level
 * plus an optional input with its activation level. Each setter stores the value in its field and
 * also in the inherited m_ColumnNameObjects map. The key for ControlpointOid is spelled
 * "ControlpointOID", so keys cannot be derived from property names. The constructor sets
 * ObjectType and TypeName, then assigns defaults through the setters: OID 0, setup 0, security
 * level 65, input disabled, input 5, activation High.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    public class dbForcedSecurityLevelSetup : dbBaseType, IObjectIndex
    {

        public dbForcedSecurityLevelSetup()
        {
            this.ObjectType = UniLockObjectType.ForcedSecurityLevelSetup;
            TypeName = "Forced security level setup";

            this.ControlpointOid = 0;
            this.SetupId = 0;
            this.SecurityLevel = 65;
            this.InputEnabled = false;
            this.Input = 5;
            this.InputActivation = InputActivationLevel.High;
        }

        private System.Int64 m_ControlpointOid;
        public System.Int64 ControlpointOid
        {
            get
            {
                return this.m_ControlpointOid;
            }
            set { m_ColumnNameObjects["ControlpointOID"] = this.m_ControlpointOid = value; }
        }

        private System.Int32 m_SetupId;
        public System.Int32 SetupId
        {
            get
            {
                return this.m_SetupId;
            }
            set { m_ColumnNameObjects["SetupId"] = this.m_SetupId = value; }
        }

        private System.Int32 m_SecurityLevel;
        public System.Int32 SecurityLevel
        {
            get
            {
                return this.m_SecurityLevel;
            }
            set { m_ColumnNameObjects["SecurityLevel"] = this.m_SecurityLevel = value; }
        }

        private System.Boolean m_InputEnabled;
        public System.Boolean InputEnabled
        {
            get
            {
                return this.m_InputEnabled;
            }
            set { m_ColumnNameObjects["InputEnabled"] = this.m_InputEnabled = value; }
        }

        /// <summary>
        /// Input is a byte, so its values are limited to 0 through 255.
        /// </summary>
        private System.Byte m_Input;
        public System.Byte Input
        {
            get
            {
                return this.m_Input;
            }
            set { m_ColumnNameObjects["Input"] = this.m_Input = value; }
        }

        private InputActivationLevel m_InputActivation;
        public InputActivationLevel InputActivation
        {
            get
            {
                return this.m_InputActivation;
            }
            set { m_ColumnNameObjects["InputActivation"] = this.m_InputActivation = value; }
        }

        /// <summary>
        /// Satisfies IObjectIndex by returning SetupId, so the index changes whenever SetupId is
        /// set.
        /// </summary>
        public int Index
        {
            get { return SetupId; }
        }
    }
}
