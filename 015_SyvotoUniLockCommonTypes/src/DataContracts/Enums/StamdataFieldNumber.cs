using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
	/// <summary>
	/// Declares the StamdataFieldNumber enumeration type that represents 
	/// the general data field number.
	/// </summary>
	[DataContract(Namespace = DataContractStrings.Namespace)]
	public enum StamdataFieldNumber : byte
	{
		/// <summary>
		/// First general data field.
		/// </summary>
		[EnumMember]
		Field01 = 0,
		/// <summary>
		/// Second general data field.
		/// </summary>
		[EnumMember]
		Field02 = 1,
		/// <summary>
		/// Third general data field.
		/// </summary>
		[EnumMember]
		Field03 = 2,
		/// <summary>
		/// Forth general data field.
		/// </summary>
		[EnumMember]
		Field04 = 3,
		/// <summary>
		/// Fifth general data field.
		/// </summary>
		[EnumMember]
		Field05 = 4,
		/// <summary>
		/// Sixth general data field.
		/// </summary>
		[EnumMember]
		Field06 = 5,
		/// <summary>
		/// Seventh general data field.
		/// </summary>
		[EnumMember]
		Field07 = 6,
		/// <summary>
		/// Eighth general data field.
		/// </summary>
		[EnumMember]
		Field08 = 7,
		/// <summary>
		/// Ninth general data field.
		/// </summary>
		[EnumMember]
		Field09 = 8,
		/// <summary>
		/// Tenth general data field.
		/// </summary>
		[EnumMember]
		Field10 = 9,
		/// <summary>
		/// Eleventh general data field.
		/// </summary>
		[EnumMember]
		Field11 = 10,
		/// <summary>
		/// Twelfth general data field.
		/// </summary>
		[EnumMember]
		Field12 = 11,
		/// <summary>
		/// Thirteenth general data field.
		/// </summary>
		[EnumMember]
		Field13 = 12,
		/// <summary>
		/// Fourteenth general data field.
		/// </summary>
		[EnumMember]
		Field14 = 13,
		/// <summary>
		/// Fifteenth general data field.
		/// </summary>
		[EnumMember]
		Field15 = 14,
		/// <summary>
		/// Sixteenth general data field.
		/// </summary>
		[EnumMember]
		Field16 = 15,
		/// <summary>
		/// Seventeenth general data field.
		/// </summary>
		[EnumMember]
		Field17 = 16,
		/// <summary>
		/// Eighteenth general data field.
		/// </summary>
		[EnumMember]
		Field18 = 17,
		/// <summary>
		/// Nineteenth general data field.
		/// </summary>
		[EnumMember]
		Field19 = 18,
		/// <summary>
		/// Twentieth general data field.
		/// </summary>
		[EnumMember]
		Field20 = 19,
		/// <summary>
		/// Values 199 to 201 stand apart from the 0 to 19 field range, so code that treats every
		/// value below 20 as a general field leaves them out.
		/// </summary>
		[EnumMember]
		ActiveDirectoryObjectGuid = 199,
		/// <summary>
		/// Image of user.
		/// </summary>
		[EnumMember]
		Image = 200,
		/// <summary>
		/// None, value 201, means no field is chosen. Byte storage caps values at 255.
		/// </summary>
		[EnumMember]
		None = 201,
		// Values that callers use and the list above lacks.
		[EnumMember]
		Company = 202,
		[EnumMember]
		FirstName = 203,
		[EnumMember]
		ForeName = 204,
		[EnumMember]
		LastName = 205,
		[EnumMember]
		OIDExternal = 206,
		[EnumMember]
		Stamdata1 = 207,
		[EnumMember]
		Stamdata3 = 208,
		[EnumMember]
		StamdataEmployeeNumber = 209,
		[EnumMember]
		StamdataFirstname = 210,
		[EnumMember]
		StamdataLastname = 211,
		[EnumMember]
		UsernameActiveDirectory = 212,
	}
}
