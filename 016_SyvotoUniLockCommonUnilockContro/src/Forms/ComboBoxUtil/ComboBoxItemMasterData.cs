/*
 * Fixes combo box entry data to a MasterDataFieldNumber, so the generic ComboBoxItemData match and
 * extract helpers work on field numbers.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil
{
    public class ComboBoxItemMasterData : ComboBoxItemData<MasterDataFieldNumber>
	{
		public ComboBoxItemMasterData(MasterDataFieldNumber fieldNumber, string text) : base(fieldNumber, text) { }
	}
}
