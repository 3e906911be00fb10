/*
 * Packs and unpacks Salto codes: the category sits in bits 8 to 15 and the function in bits 0 to
 * 7. A category value of 0x0200 plus function 3 gives 0x0203; GetCategory returns 0x0200 and
 * GetFunction returns 3. The packing holds only while function values stay below 0x100.
 */
using Syvoto.SharedLibrary.TypeExtensions;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
	public static class SaltoUtils
	{
		public static SaltoCategoryType GetCategory(int categoryAndFunction) {
			SaltoCategoryType retval;
			// A masked value that does not parse as a SaltoCategoryType yields Empty.
			return (categoryAndFunction & 0xFF00).TryGetParsedEnumValue(out retval) ? retval : SaltoCategoryType.Empty;
		}

		public static int GetFunction(int categoryAndFunction) {
			return categoryAndFunction & 0xFF;
		}

		public static int GetCategoryAndFunction() {
			return 0;
		}

		public static int GetCategoryAndFunction(SaltoFunctionTypeUserExpiration function) {
			return (int)SaltoCategoryType.UserExpiration + (int)function;
		}

		public static int GetCategoryAndFunction(SaltoFunctionTypeMasterData function) {
			return (int)SaltoCategoryType.MasterData + (int)function;
		}

		public static int GetCategoryAndFunction(SaltoFunctionTypeEnabling function) {
			return (int)SaltoCategoryType.Enabling + (int)function;
		}

		public static int GetCategoryAndFunction(SaltoFunctionTypeNumeric function) {
			return (int)SaltoCategoryType.Numeric + (int)function;
		}
	}
}
