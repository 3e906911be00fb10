using System.Runtime.Serialization;
using System.ServiceModel;
using Syvoto.UniLock.Common.Types.Helper;


namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// The numeric value of each level reads as two hex digits, so Level_12 is 0x12 = 18. A new
	/// level must follow the same pattern, and existing values must stay as they are because they
	/// travel as numbers.
	/// </summary>
	[DataContract(Namespace = Constants.DataContractNameSpaceString)]
	public enum SecurityLevelType
	{
		[EnumMember]
		Level_00 = 0,	// 0 decimal = 00 Hex
			
		[EnumMember]
		Level_01 = 1,	// 1 decimal = 01 Hex

		[EnumMember]
		Level_10 = 16,	// 16 decimal = 10 Hex

		[EnumMember]
		Level_11 = 17,	// 17 decimal = 11 Hex
		
		[EnumMember]
		Level_12 = 18,	// 18 decimal = 12 Hex

		[EnumMember]
		Level_20 = 32,	// 32 decimal = 20 Hex

		[EnumMember]
		Level_21 = 33,	// 33 decimal = 21 Hex

		[EnumMember]
		Level_22 = 34,	// 34 decimal = 22 Hex

		[EnumMember]
		Level_30 = 48,	// 48 decimal = 30 Hex

		[EnumMember]
		Level_31 = 49,	// 49 decimal = 31 Hex

		[EnumMember]
		Level_32 = 50,	// 50 decimal = 32 Hex

		[EnumMember]
		Level_40 = 64,	// 64 decimal = 40 Hex
		
		[EnumMember]
		Level_41 = 65,	// 65 decimal = 41 Hex
		// Other spellings that callers use for the members above.
		SikkerhedsNiveau_0 = Level_00,
		SikkerhedsNiveau_0_Advanced = Level_01,
		SikkerhedsNiveau_1 = Level_10,
		SikkerhedsNiveau_1_Advanced = Level_11,
		SikkerhedsNiveau_1_Advanced_Plus = Level_12,
		SikkerhedsNiveau_2 = Level_20,
		SikkerhedsNiveau_2_Advanced = Level_21,
		SikkerhedsNiveau_2_Advanced_Plus = Level_22,
		SikkerhedsNiveau_3 = Level_30,
		SikkerhedsNiveau_3_Advanced = Level_31,
		SikkerhedsNiveau_3_Advanced_Plus = Level_32,
		SikkerhedsNiveau_4 = Level_40,
		SikkerhedsNiveau_4_Advanced = Level_41,
	};




}
