/*
 * Scanner for numeric escapes: an optional '#' first, then decimal digits accumulated into a
 * value, then ';' at position 2 or later, so "#65;" yields (char)65, 'A', while "#;" fails.
 */
using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Utils.Markup
{
	public class NumberScanner : Scanner
	{
		public NumberScanner()
		{
			_value = 0;
		}

		public override void Process(char ch)
		{
			if (_active)
			{
				_active = false;
				_accepted = false;

				if (_position == 0 && ch == '#')
					_active = true;

				if (char.IsDigit(ch))
				{
					_value *= 10;
					_value += Converter.ToDigit(ch, 10);

					_active = true;
				}

				if (_position > 1 && ch == ';')
				{
					_ch = (char) _value;
					_accepted = true;
				}

				_position++;
			}
		}

		public override void Reset()
		{
			_ch = ' ';
			_value = 0;

			base.Reset();
		}

		private int _value;
	}
}
