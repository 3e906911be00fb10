/*
 * Defines the serialized license configuration: CfgInformation combines vendor and customer string
 * containers with license dates, status and checksum, while ProgramRight and CfgFileInfo describe
 * a single right and a configuration file. The two string containers wrap a private dictionary
 * keyed by an enum, and that dictionary is the DataMember, so its entries travel in the contract.
 * Constructors default strings to empty and dates to DateTime.MinValue rather than null.
 * DataContractSerializer does not call these constructors, so deserialized objects take their
 * values from the stream.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.License
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	using Syvoto.UniLock.Common.Types.DataContracts.Enums;

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class CustomerStringContainer
	{
		/// <summary>
		/// Private yet marked DataMember, so the dictionary itself is serialized; no method here
		/// replaces it after construction.
		/// </summary>
		[DataMember]
		private readonly Dictionary<CustomerStringType, string> m_Strings;

		public CustomerStringContainer()
		{
			m_Strings = new Dictionary<CustomerStringType, string>();
		}

		public CustomerStringContainer(CustomerStringContainer other)
		{
			// Copies the entries into a new dictionary, so a later SetString on either container
			// does not affect the other; a null other throws.
			m_Strings = new Dictionary<CustomerStringType, string>(other.m_Strings);
		}

		public int NumberOfStrings
		{
			get { return m_Strings.Count; }
		}

		public void SetString(CustomerStringType stringType, string value)
		{
			// Indexer assignment adds or overwrites, so a duplicate key keeps the last value, and
			// a null value is stored as is.
			m_Strings[stringType] = value;
		}

		public string GetString(CustomerStringType stringType)
		{
			string ret;
			// A missing key yields string.Empty, so callers cannot tell an absent string from a
			// stored empty one; a stored null comes back as null.
			if (!m_Strings.TryGetValue(stringType, out ret))
			{
				ret = string.Empty;
			}
			return ret;
		}
	}

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class VendorStringContainer
	{
		[DataMember]
		private readonly Dictionary<VendorStringType, string> m_Strings;

		public VendorStringContainer()
		{
			m_Strings = new Dictionary<VendorStringType, string>();
		}
		/// <summary>
		/// Same copy semantics as the customer container: an independent dictionary, and a null
		/// other throws.
		/// </summary>
		public VendorStringContainer(VendorStringContainer other)
		{
			m_Strings = new Dictionary<VendorStringType, string>(other.m_Strings);
		}

		public int NumberOfStrings
		{
			get { return m_Strings.Count; }
		}

		public void SetString(VendorStringType stringType, string value)
		{
			m_Strings[stringType] = value;
		}

		public string GetString(VendorStringType stringType)
		{
			string ret;
			if (!m_Strings.TryGetValue(stringType, out ret))
			{
				ret = string.Empty;
			}
			return ret;
		}
	}

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class ProgramRight
	{
		public ProgramRight()
		{
			// Strings start empty rather than null; the remaining fields keep their defaults of
			// false, 0 and DateTime.MinValue.
			RightName = string.Empty;
			RightID = LicenseRight.Unknown;
			OrderNumber = string.Empty;
		}

		[DataMember]
		public string RightName;

		[DataMember]
		public LicenseRight RightID;

		[DataMember]
		public bool CanHaveNumber;

		[DataMember]
		public ushort RightValue;

		[DataMember]
		public bool CanHaveDate;

		[DataMember]
		public DateTime ExpirationDate;

		[DataMember]
		public byte ModuleUnits; // Number of units in a module

		[DataMember]
		public string OrderNumber; // Order number for the right
	}

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class CfgFileInfo
	{
		public CfgFileInfo()
		{
			CfgEditorName = string.Empty;
			CfgSoftwareNumber = 0;
			CfgSoftwareVersion = 0;
			CfgSoftwareRevision = DateTime.MinValue;
			CfgFileGeneratingTime = DateTime.MinValue;
			CfgFilePath = string.Empty;
		}
		/// <summary>
		/// Copies all six fields; strings are immutable, so the copy stays independent of other.
		/// </summary>
		public CfgFileInfo(CfgFileInfo other)
		{
			CfgEditorName = other.CfgEditorName;
			CfgSoftwareNumber = other.CfgSoftwareNumber;
			CfgSoftwareVersion = other.CfgSoftwareVersion;
			CfgSoftwareRevision = other.CfgSoftwareRevision;
			CfgFileGeneratingTime = other.CfgFileGeneratingTime;
			CfgFilePath = other.CfgFilePath;
		}

		[DataMember]
		public string CfgEditorName;

		[DataMember]
		public uint CfgSoftwareNumber;

		[DataMember]
		public uint CfgSoftwareVersion;

		[DataMember]
		public DateTime CfgSoftwareRevision;

		[DataMember]
		public DateTime CfgFileGeneratingTime;

		[DataMember]
		public string CfgFilePath;
	}

	[DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
	public class CfgInformation
	{
		public CfgInformation()
		{
			VendorStrings = new VendorStringContainer();
			CustomerStrings = new CustomerStringContainer();
			LastUpgradeDate = DateTime.MinValue;
			CfgFilePath = string.Empty;
			CustomerChecksum = 0;
			// A new instance starts as Valid with an unknown demo reason until a caller sets
			// otherwise.
			Status = LicenseFlags.Valid;
			DemoReason = DemoReasonFlags.UnknownReason;
			LicenseCreationDate = DateTime.MinValue;
			LicenseEditedDate = DateTime.MinValue;
			NumberOfYearsPayed = 0;
			AutomaticRenew = false;
		}

		public CfgInformation(CfgInformation other)
		{
			// VendorStrings gets a new container, but CustomerStrings is assigned by reference, so
			// both instances share one customer container and a SetString through either shows in
			// both.
			VendorStrings = new VendorStringContainer(other.VendorStrings);
			CustomerStrings = other.CustomerStrings;
			LastUpgradeDate = other.LastUpgradeDate;
			CfgFilePath = other.CfgFilePath;
			CustomerChecksum = other.CustomerChecksum;
			Status = other.Status;
			DemoReason = other.DemoReason;
			LicenseCreationDate = other.LicenseCreationDate;
			LicenseEditedDate = other.LicenseEditedDate;
			NumberOfYearsPayed = other.NumberOfYearsPayed;
			AutomaticRenew = other.AutomaticRenew;
		}

		[DataMember]
		public VendorStringContainer VendorStrings;

		[DataMember]
		public CustomerStringContainer CustomerStrings;

		[DataMember]
		public DateTime LastUpgradeDate;

		[DataMember]
		public string CfgFilePath;

		[DataMember]
		public uint CustomerChecksum;

		[DataMember]
		public LicenseFlags Status;

		[DataMember]
		public DemoReasonFlags DemoReason;

		[DataMember]
		public DateTime LicenseCreationDate;

		[DataMember]
		public DateTime LicenseEditedDate;

		[DataMember]
		public byte NumberOfYearsPayed;

		[DataMember]
		public bool AutomaticRenew;
	}
}
