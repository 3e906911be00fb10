using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    /// <summary>
    /// Holds one DAS alarm input and one alarm output. Each is paired with the OID of the control
    /// point that owns it, and an OID or port of 0 means not assigned yet.
    /// </summary>
    [KnownType(typeof(IOPort))]
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]

    public sealed class DASPortStatus: ICloneable
    {
        [DataMember]
        private KeyValuePair<Int64, Byte> m_outPort;
        [DataMember]
        private KeyValuePair<Int64, Byte> m_inPort;
        [DataMember]
        public DASType Type { get; private set; }
        /// <summary>
        ///	Input-værdi for tilbagemeldingsporten af vedkommende DAS
        /// </summary>
        public Byte AlarmInput { get { return m_inPort.Value; } }
        /// <summary>
        ///	Output-værdi for tilbagemeldingsporten af vedkommende DAS
        /// </summary>
        public Byte DASOutput { get { return m_outPort.Value; } }
        /// <summary>
        /// OID for Controlpoint som indeholder Tilbagemeldingsporten af vedkommende DAS
        /// </summary>
        public Int64 ControlPointOIDInput { get { return m_inPort.Key; } }
        /// <summary>
        /// OID for Controlpoint som indeholder alarm-output porten af vedkommende DAS
        /// </summary>
        public Int64 ControlPointOIDOutput { get { return m_outPort.Key; } }
        /// <summary>
        /// Alarm output index i Dasset
        /// </summary>
        public UInt32 LocalDASOID
        {
            get
            {
                // The output port number takes priority. The input port is used only when no
                // output port is set.
                if (m_outPort.Value == 0)
                    return m_inPort.Value;
                else 
                    return m_outPort.Value;
            }
        }

		#region Constructor
		private DASPortStatus(DASType type)
		{
			m_outPort = new KeyValuePair<Int64, Byte>(0, 0);
			m_inPort = new KeyValuePair<Int64, Byte>(0, 0);
			Type = type;
        }
		/// <summary>
		/// Copy construktør
		/// </summary>
		/// <param name="Orig"></param>
		private DASPortStatus(DASPortStatus Orig)
		{
			m_outPort = new KeyValuePair<Int64, Byte>(Orig.m_outPort.Key, Orig.m_outPort.Value);
			m_inPort = new KeyValuePair<Int64, Byte>(Orig.m_inPort.Key, Orig.m_inPort.Value);
			Type = Orig.Type;
		}
        /// <summary>
		/// Returnerer en ny instans af type Local
        /// </summary>
        public static DASPortStatus CreateLocal()
        {
            return new DASPortStatus(DASType.Local);
        }
        /// <summary>
        /// Returnerer en ny instans af type DASGroup
        /// </summary>
        public static DASPortStatus CreateForGroup()
		{

			return new DASPortStatus(DASType.DASGroup);
		}
		#endregion
		#region Methods

        /// <summary>
        /// Objektet klones
        /// </summary>
        /// <returns></returns>
		public object Clone()
		{
			return new DASPortStatus(this);
		}

		/// <summary>
		/// Opdaterer Input-feltet, hvis DAS-typen er DASGroup og der tidligere ikke er fyldt indgange ind.
		/// Inputfeltet tilknyttes DAS for Controlpoint med OID = Setup.KPunkt_OID
		/// </summary>
		/// <param name="Setup"></param>
		public void UpdateInport(dbAlarmSetup Setup)
		{
            UpdatePort(true, Setup);
        }

		/// <summary>
		/// Opdaterer Output-feltet, hvis DAS-typen er DASGroup og der tidligere ikke er fyldt udgange ind.
		/// Outputfeltet tilknyttes DAS for Controlpoint med OID = Setup.KPunkt_OID
		/// </summary>
		/// <param name="Setup"></param>
		public void UpdateOutport(dbAlarmSetup Setup)
		{
            UpdatePort(false, Setup);
        }

		/// <summary>
		/// Opdaterer in/out-felterne, hvis DAS-typen er Local . Inputfeltet tilknyttes DAS for Controlpoint med OID = Setup.KPunkt_OID
		/// </summary>
		/// <param name="Setup"></param>
		public void UpdateLocal(dbAlarmSetup Setup)
		{
			if (Type == DASType.Local)
			{
				// For a local DAS both ports belong to the same control point and are always
				// overwritten.
				m_inPort = new KeyValuePair<Int64, byte>(Setup.KPunkt_OID, Setup.TilbagemeldingIndgang);
				m_outPort = new KeyValuePair<Int64, byte>(Setup.KPunkt_OID, Setup.AlarmUdgang);
			}
		}

        /// <summary>
        /// For a group, a port is taken only if it is still unassigned (OID 0) or already belongs
        /// to the same control point. Setups for other control points are ignored, so the first
        /// control point to claim a port keeps it.
        /// </summary>
        private void UpdatePort(Boolean input, dbAlarmSetup DBsetup)
        {
            if (Type == DASType.DASGroup)
            {
                Byte port = input ? DBsetup.TilbagemeldingIndgang : DBsetup.AlarmUdgang;
                Int64 cpOID = input ? m_inPort.Key : m_outPort.Key;
                if ((cpOID == DBsetup.KPunkt_OID) || (cpOID == 0))
                {
                    if (input)
                        m_inPort = new KeyValuePair<Int64, byte>(DBsetup.KPunkt_OID, port);
                    else
                        m_outPort = new KeyValuePair<Int64, byte>(DBsetup.KPunkt_OID, port);
                }
            }

        }
        #endregion
    }
}
