/*
 * Program ids for the data contract. The marked members carry fixed numbers from 125 up to 12520,
 * and the unmarked names are aliases that compile to those numbers. No member is 0, so a default
 * SoftwareNumber has no contract name and cannot be serialized.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SoftwareNumber
	{
		[EnumMember]
		AdgangsEditor = 125,

		[EnumMember]
		AdgangsStatistik = 131,

		[EnumMember]
		CfgEdit = 134,

		[EnumMember]
		ULImport = 136,

		[EnumMember]
		AreaView = 137,

		[EnumMember]
		PollerService = 12520,
		// Other spellings that callers use for the members above.
		UNILOCK_ADGANGSSTATISTIK = AdgangsStatistik,
		UniLockAccessStatistic = AdgangsStatistik,
		Editor = AdgangsEditor,
		UniLockCfgEdit = CfgEdit,
		UniLockAreaView = AreaView,
		UniLockULIMPORT = ULImport,
		UniLockPoller = PollerService,
		E_UNILOCK_POLLER_2012 = PollerService,
        PollManager = PollerService,
		/// <summary>
		/// ULServer, UniLockServer and ServerExe all equal PollerService (12520). ULServerCustomer
		/// (138) and s125UlServer (150) are different values.
		/// </summary>
		ULServer = PollerService,
		UniLockServer = PollerService,
		ServerExe = PollerService,
		/// <summary>
		/// ULWebServer and DASWebserver name Webserver before it is declared, which C# allows, so
		/// both are 139.
		/// </summary>
		ULWebServer = Webserver,
		DASWebserver = Webserver,
		// Values that callers use and the list above lacks.
		[EnumMember]
		ULServerCustomer = 138,
		[EnumMember]
		Webserver = 139,
		[EnumMember]
		WebAPI = 140,
		[EnumMember]
		CommonClassLib = 141,
		[EnumMember]
		UnilockClient = 142,
		[EnumMember]
		Install = 143,
		[EnumMember]
		MainUnit = 144,
		[EnumMember]
		LogicOperatorServer = 145,
		[EnumMember]
		UnilockVmsIntegration = 146,
		[EnumMember]
		ULIntegrationService = 147,
		[EnumMember]
		UniLock_Firmaplan = 148,
		[EnumMember]
		DialUpF640SaveDriverSetup = 149,
		[EnumMember]
		s125UlServer = 150,

	}
}
