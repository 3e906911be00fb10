/*
 * Bundles one RTF parsing state: a Unicode counter, a destination code, and its own document,
 * section, paragraph and character property objects. The constructor creates those four objects
 * once. Since they have no setters, they can change only through their own members or through
 * Value. Setting Value copies a whole state into this one in place, so references to the
 * sub-objects stay valid.
 */
namespace Xceed.Pdf.Utils.RTF.State
{
	public class State
	{
		private int _unicodeCounter;
		private int _destination;

		private DocumentProperties _dp;
		private SectionProperties _sp;
		private ParagraphProperties _pp;
		private CharacterProperties _cp;

		private bool _changed;

		public State()
		{
			_unicodeCounter = 0;
			_destination = 0;

			_dp = new DocumentProperties();
			_sp = new SectionProperties();
			_pp = new ParagraphProperties();
			_cp = new CharacterProperties();

			_changed = false;
		}

		public int UnicodeCounter
		{
			get { return _unicodeCounter; }
			set { _unicodeCounter = value; }
		}

		public int Destination
		{
			get { return _destination; }
			set { _destination = value; }
		}

		/// <summary>
		/// Read-only reference to a sub-object that this State owns. Callers change it through its
		/// members, never by replacing it.
		/// </summary>
		public DocumentProperties DocumentProperties
		{
			get { return _dp; }
		}

		public SectionProperties SectionProperties
		{
			get { return _sp; }
		}

		public ParagraphProperties ParagraphProperties
		{
			get { return _pp; }
		}

		public CharacterProperties CharacterProperties
		{
			get { return _cp; }
		}

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		public State Value
		{
			get { return this ; }
			set
			{
				if( value != null )
				{
					_unicodeCounter = value.UnicodeCounter;
					_destination    = value.Destination;

					// Copies into the existing sub-objects through their Value setters instead of
					// sharing the source's objects. Later edits to the source therefore do not
					// leak into this state.
					_dp.Value = value.DocumentProperties;
					_sp.Value = value.SectionProperties;
					_pp.Value = value.ParagraphProperties;
					_cp.Value = value.CharacterProperties;

					_changed = value.Changed;
				}
			}
		}
	}
}
