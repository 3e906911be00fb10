/*
 * A Word unit whose content is a BrickCollection that the constructor creates empty.
 */
using Xceed.Pdf.Layout;

namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class Word : Unit
	{
		private BrickCollection _bricks;

		public Word()
		{
			_type = UnitType.Word;
			_bricks = new BrickCollection();
		}

		public BrickCollection		Bricks
		{
			get{ return _bricks; }
		}
	}
}
