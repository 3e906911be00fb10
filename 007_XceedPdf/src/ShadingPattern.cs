/*
 * Writes a PDF shading pattern. Init must run before WriteBody: it attaches the optional Shading
 * to the owning document, initializes it and adds it there, so the reference that WriteBody emits
 * points at an object the document holds.
 */
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
	public class ShadingPattern : Pattern
	{
		private Shading _shading;

		public ShadingPattern() : this(0)
		{
		}

		public ShadingPattern(int index)
		{
			_index = index;
			_shading = null;
		}

		public override void Init()
		{
			// With no shading set, nothing is registered here and WriteBody leaves out the Shading
			// entry.
			if(_shading == null)
				return;

			_shading.Document = _document;
			_shading.Init();
			_document.Add( _shading );
		}

		public Shading Shading
		{
			get
			{
				return _shading;
			}
			set
			{
				_shading = value;
			}
		}

		//////////////////////////////////////////////
		// PDF writing
		//////////////////////////////////////////////
		protected override void WriteBody(IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = 1;

			Dictionary.EntryCollection entries = dict.Content;

			entries.Add( new Name("Type"), new Name("Pattern"));
			entries.Add( new Name("PatternType"), new Integer(2));

			// The six matrix values are written in this fixed order, the same order Template and
			// TilingPattern use.
			Array array = new Array();
			array.Content.Add( new Real(_matrix.XScale));
			array.Content.Add( new Real(_matrix.Rotate));
			array.Content.Add( new Real(_matrix.Skew));
			array.Content.Add( new Real(_matrix.YScale));
			array.Content.Add( new Real(_matrix.XPos));
			array.Content.Add( new Real(_matrix.YPos));

			entries.Add( new Name("Matrix"), array);

			if(_shading != null )
			{
				entries.Add( new Name("Shading"), new Reference(_shading));
			}

			dict.Write(stream);
		}
	}
}
