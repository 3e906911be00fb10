/*
 * Holds the paragraph formatting of one RTF state: whether the paragraph is inside a table, its
 * alignment, and three indents. By default a paragraph is left aligned, has no indents and is not
 * in a table. Value copies all six fields from another instance in place and ignores null.
 */
namespace Xceed.Pdf.Utils.RTF.State
{
	public class ParagraphProperties
	{
		private bool _inTable;
		private ParagraphAlignment _alignment;
		private int _firstIndent;
		private int _leftIndent;
		private int _rightIndent;
		private bool _changed;

		public ParagraphProperties()
		{
			_inTable = false;
			_alignment = ParagraphAlignment.LeftAligned;
			// 0 means no indent. The first-line, left and right indents are each kept
			// independently of the others.
			_firstIndent = 0;
			_leftIndent = 0;
			_rightIndent = 0;
			_changed = false;
		}

		public bool InTable
		{
			get { return _inTable; }
			set { _inTable = value; }
		}

		public ParagraphAlignment Alignment
		{
			get { return _alignment; }
			set { _alignment = value; }
		}

		public int FirstIndent
		{
			get { return _firstIndent; }
			set { _firstIndent = value; }
		}

		public int LeftIndent
		{
			get { return _leftIndent; }
			set { _leftIndent = value; }
		}

		public int RightIndent
		{
			get { return _rightIndent; }
			set { _rightIndent = value; }
		}

		public bool Changed
		{
			get { return _changed; }
			set { _changed = value; }
		}

		/// <summary>
		/// Getting Value yields this object itself. Setting it copies the source field by field,
		/// Changed included.
		/// </summary>
		public ParagraphProperties Value
		{
			get { return this ; }
			set
			{
				if( value != null )
				{
					_inTable     = value.InTable;
					_alignment   = value.Alignment;
					_firstIndent = value.FirstIndent;
					_leftIndent  = value.LeftIndent;
					_rightIndent = value.RightIndent;
					_changed     = value.Changed;
				}
			}
		}
	}
}
