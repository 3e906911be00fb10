/*
 * Base for escape scanners: Reset makes a scanner active at position 0, and Process takes one
 * character, clearing Active on failure and setting Accepted once Char holds the result.
 */
namespace Xceed.Pdf.Utils.Markup
{
	public class Scanner
	{
		public Scanner()
		{
			_active = true;
			_accepted = false;
			_position = 0;
			_ch = ' ';
		}

		public bool Active
		{
			get { return _active; }
		}

		public bool Accepted
		{
			get { return _accepted; }
		}

		public char Char
		{
			get { return _ch; }
			set { _ch = value; }
		}

		public virtual void Process(char ch)
		{
		}

		public virtual void Reset()
		{
			_active = true;
			_accepted = false;
			_position = 0;
		}

		protected bool _active;
		protected bool _accepted;
		protected int _position;
		protected char _ch;
	}
}
