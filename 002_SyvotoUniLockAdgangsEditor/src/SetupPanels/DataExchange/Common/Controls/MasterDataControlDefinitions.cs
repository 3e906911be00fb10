/*
 * Supplies fixed layout defaults for master-data controls: left position 104 and width 181.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
	public static class MasterDataControlDefinitions
	{
		public static int DefaultMasterDataLeft
		{
			get
			{
				return 104;
			}
		}

		public static int DefaultMasterDataWidth
		{
			get
			{
				return 181;
			}
		}
	}
}
