/*
 * Scanner that compares one character of its Name per Process call, exactly and case-sensitively,
 * and accepts on the last one; any mismatch deactivates it until Reset.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class NameScanner : Scanner
	{
		public NameScanner() : this(null, ' ')
		{
		}

		public NameScanner(string name, char ch)
		{
			_name = name;
			_ch = ch;
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public override void Process(char ch)
		{
			if (_active)
			{
				_active = false;
				_accepted = false;

				char name = _name[_position];
				_position++;

				if (ch == name)
				{
					if (_position == _name.Length)
						_accepted = true;
					else
						_active = true;
				}
			}
		}

		private string _name;
	}
}
