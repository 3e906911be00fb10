/*
 * Holds a modem setup record as a serializable data contract. Each property setter stores its
 * value in a backing field and also in the inherited m_ColumnNameObjects map under a column key,
 * so the map holds the last value set through each property. The constructor assigns its defaults
 * through these setters, so every column entry exists on a new object. Fill copies another
 * instance through the same setters.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
	/// <summary>
	/// Declares the dbModemOpsaetning class implementing a DAO class for this type.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public class dbModemOpsaetning : dbBaseTypeDOM, IIpUnitSetup
	{
		#region Variables
		private String m_InitialiseringsStreng;
		private bool m_Editerbar;
		private string m_Hostname;
		private UInt16 m_IPPort;
		#endregion Variables
		#region Constructors/Destructors
		public dbModemOpsaetning()
		{
			TypeName = "Modemopsætning";

			InitialiseringsStreng = string.Empty;
			Editerbar = true;

			Hostname = string.Empty;
			IPPort = 0;

			this.ObjectType = UniLockObjectType.ModemOpsaetning;
		}
		#endregion Constructors/Destructors
		#region Properties
		[DataMember]
		public String InitialiseringsStreng
		{
			get { return m_InitialiseringsStreng; }
			set { m_ColumnNameObjects["InitialiseringsStreng"] = m_InitialiseringsStreng = value; }
		}

		[DataMember]
		public bool Editerbar
		{
			get { return m_Editerbar; }
			set { m_ColumnNameObjects["Editerbar"] = m_Editerbar = value; }
		}

		[DataMember]
		public string Hostname
		{
			get { return m_Hostname; }
			// The map key is IPHostname, not the property name, so code that reads columns by key
			// must use that spelling.
			set { m_ColumnNameObjects["IPHostname"] = m_Hostname = value; }
		}

		[DataMember]
		public UInt16 IPPort
		{
			get { return m_IPPort; }
			set { m_ColumnNameObjects["IPPort"] = m_IPPort = value; }
		}
		#endregion Properties
		#region Methods
		/// <summary>
		/// Because Fill goes through the setters, this object's column map is updated too. TypeName
		/// is not copied, and a null source throws NullReferenceException on its first read.
		/// </summary>
		public void Fill(dbModemOpsaetning source)
		{
			this.InitialiseringsStreng = source.InitialiseringsStreng;
			this.Editerbar = source.Editerbar;

			this.Hostname = source.Hostname;
			this.IPPort = source.IPPort;

			this.ObjectType = source.ObjectType;
		}
		#endregion Methods
	}
}
