/*
 * Collects text and image content as atoms and lays it out into lines across one or more areas,
 * resuming where the previous area stopped. The AddContent and AddRichContent overloads only
 * append atoms. The first Measure turns all atoms into units through Utils.ComposeUnits and keeps
 * them, so content added later is ignored until DropLayout clears the units and rewinds the
 * marker. Each Measure fills one area with as many lines as fit and aligns them; it returns false
 * while units remain.
 */
using System;
using System.Drawing;
using Xceed.Pdf.Layout.Text;
using Xceed.Pdf.Layout.Text.Atoms;
using Xceed.Pdf.Layout.Text.Blocks;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout.Text
{
	using ImageCollection = Xceed.Pdf.Layout.Text.Blocks.ImageCollection;
	public class Flow : Xceed.Pdf.Layout.Text.IText
	{
		#region Marker

		/// <summary>
		/// Progress through the composed units. UnitIndex is the first unit not yet placed in a
		/// line, and LineIndex counts the lines placed so far across all areas.
		/// </summary>
		private class Marker
		{
			public Marker() : this( 0, 0 )
			{
			}

			public Marker( Int32 unitIndex, Int32 lineIndex )
			{
				_unitIndex = unitIndex;
				_lineIndex = lineIndex;
			}

			public Int32		UnitIndex
			{
				get{ return _unitIndex; }
				set{ _unitIndex = value; }
			}

			public Int32		LineIndex
			{
				get{ return _lineIndex; }
				set{ _lineIndex = value; }
			}

			public void Reset()
			{
				_unitIndex = 0;
				_lineIndex = 0;
			}

			private Int32 _unitIndex;
			private Int32 _lineIndex;
		}

		#endregion

		private   Style						_style;
		private   Xceed.Pdf.Layout.TextAlignment _alignment;
		private   Single					_interval;
		private   Indents					_indents;
		private   AtomCollection			_atoms;
		private   UnitCollection			_units;
		private   Marker					_marker;

		public Flow()
		{
			_style = null;
			_alignment = Xceed.Pdf.Layout.TextAlignment.Left;
			_interval = 0.0f;
			_indents = new Indents();
			_atoms = new AtomCollection();
			_units = null;
			_marker = new Marker();
		}

		public Style					Style
		{
			get{ return _style; }
			set{ _style = value; }
		}

		public Xceed.Pdf.Layout.TextAlignment		Alignment
		{
			get{ return _alignment; }
			set{ _alignment = value; }
		}

		public Single					Interval
		{
			get{ return _interval; }
			set{ _interval = value; }
		}

		public Indents					Indents
		{
			get{ return _indents; }
		}

		public AtomCollection			Atoms
		{
			get{ return _atoms; }
		}

		public void AddContent( Char ch )
		{
			AddContent( ch, _style, (Hyperlink)null );
		}

		public void AddContent( Char ch, Style style )
		{
			AddContent( ch, style, (Hyperlink)null );
		}

		public void AddContent( Char ch, Hyperlink hyperlink )
		{
			AddContent( ch, _style, hyperlink );
		}

		public void AddContent( Char ch, Style style, Hyperlink hyperlink )
		{
			if( style == null )
			{
				style = Text.DefaultStyle;
			}

			// A lone line feed is stored as a carriage return; among the shown paths, only AddEOP
			// stores a '\n' atom.
			if( ch == '\n' )
			{
				ch = '\r';
			}

			CharAtom atom = new CharAtom( ch, style, hyperlink );
			_atoms.Add( atom );
		}

		public void AddContent( Char[] text )
		{
			AddContent( new String( text ), _style, (Hyperlink)null );
		}

		public void AddContent( Char[] text, Style style )
		{
			AddContent( new String( text ), style, (Hyperlink)null );
		}

		public void AddContent( Char[] text, Hyperlink hyperlink )
		{
			AddContent( new String( text ), _style, hyperlink );
		}

		public void AddContent( Char[] text, Style style, Hyperlink hyperlink )
		{
			AddContent( new String( text ), style, hyperlink );
		}

		public void AddContent( String text )
		{
			AddContent( text, _style, (Hyperlink)null );
		}

		public void AddContent( String text, Style style )
		{
			AddContent( text, style, (Hyperlink)null );
		}

		public void AddContent( String text, Hyperlink hyperlink )
		{
			AddContent( text, _style, hyperlink );
		}

		public void AddContent( String text, Style style, Hyperlink hyperlink )
		{
			if( text == null )
			{
				return ;
			}

			if( style == null )
			{
				style = Text.DefaultStyle;
			}

			// The pair is collapsed before lone line feeds are replaced. In the other order,
			// "\r\n" would become two carriage return atoms instead of one.
			text = text.Replace( "\r\n", "\r" );
			text = text.Replace( "\n", "\r" );

			Int32 length = text.Length;

			for( Int32 i = 0 ; i < length ; i++ )
			{
				Char ch = text[i];

				CharAtom atom = new CharAtom( ch, style, hyperlink );
				_atoms.Add( atom );
			}
		}

		public void AddContent( System.Drawing.Image image )
		{
			AddContent( image, 0, 0, ImageAlignment.Bottom, (Hyperlink)null );
		}

		public void AddContent( System.Drawing.Image image, Single width, Single height )
		{
			AddContent( image, width, height, ImageAlignment.Bottom, (Hyperlink)null );
		}

		public void AddContent( System.Drawing.Image image, ImageAlignment alignment )
		{
			AddContent( image, 0, 0, alignment, (Hyperlink)null );
		}

		public void AddContent( System.Drawing.Image image, Single width, Single height, ImageAlignment alignment )
		{
			AddContent( image, width, height, alignment, (Hyperlink)null );
		}

		public void AddContent( System.Drawing.Image image, Single width, Single height, ImageAlignment alignment, Hyperlink hyperlink )
		{
			ImageAtom atom = new ImageAtom( image, width, height, alignment, null, hyperlink );
			_atoms.Add( atom );
		}

		public void AddContent( System.Drawing.Image image, Single width, Single height, ImageAlignment alignment, ImageCompressor compressor, Hyperlink hyperlink )
		{
			ImageAtom atom = new ImageAtom( image, width, height, alignment, compressor, hyperlink );
			_atoms.Add( atom );
		}

		public void AddRichContent( Char[] text )
		{
			AddRichContent( new String( text ) );
		}

		public void AddRichContent( String text )
		{
			Text.HTMLReader.Read( this, text );
		}

		public void AddEOP()
		{
			// Uses the flow style as it is, without the DefaultStyle substitution that the
			// AddContent paths apply.
			CharAtom atom = new CharAtom( '\n', _style );
			_atoms.Add( atom );
		}

		public Boolean Measure( Area body, Graphics graphics )
		{
			if( _units == null )
			{
				_units = Utils.ComposeUnits( _atoms, graphics );
			}

			// A marker already at the last unit means earlier areas placed all the content, so
			// there is nothing to add.
			if( _marker.UnitIndex == _units.Size )
			{
				return true;
			}

			body.Flow = this;
			body.ResetScene();

			// Works on a copy, so the stored marker moves only after composing has finished.
			Marker marker = new Marker( _marker.UnitIndex, _marker.LineIndex );
			Boolean isComplete = ComposeLines( body, _units, _indents, _interval, marker );

			if( !body.Empty )
			{
				marker.LineIndex += body.Lines.Size;

				// first is true only when this area starts at unit 0, and last only when it
				// reached the final unit, so alignment knows whether the area holds the flow's
				// opening and closing lines.
				Boolean first = ( _marker.UnitIndex == 0 );
				Boolean last = ( marker.UnitIndex == _units.Size );

				Utils.Align( body.Lines, body.Scene.Width, _indents, _alignment, first, last );
			}

			_marker = marker;
			return isComplete;
		}

		/// <summary>
		/// Fills body.Lines from the marker's unit onward. It breaks a line when a non-separator
		/// unit would push it past the indented width, or after an EOLSeparator. Each finished line
		/// must fit the area's residual height; if one does not, it returns false with
		/// marker.UnitIndex still at that line's first unit, so the next area starts there. A unit
		/// wider than an empty line is still placed, because a break needs at least one unit
		/// already on the line.
		/// </summary>
		private static Boolean ComposeLines( Area body,
											 UnitCollection units,
											 Indents indents,
											 Single interval,
											 Marker marker )
		{
			LineCollection lines = body.Lines;

			Single area = body.Scene.Width - indents.Left - indents.Right;

			Line line = new Line();

			// The first-line indent counts as width already used, and only when composing starts
			// at unit 0, not when a later area resumes mid-flow.
			if( marker.UnitIndex == 0 )
			{
				line.Width += indents.First;
			}

			line.ActiveWidth = line.Width;

			int activeCount = 0;
			int measuredCount = 0;

			Unit measuredUnit = null;
			ImageCollection images = new ImageCollection();

			Int32 index = marker.UnitIndex;
			Int32 count = units.Size;

			while( index < count )
			{
				measuredUnit = units[index];

				line.Width += measuredUnit.Width;

				if( measuredUnit.Type != UnitType.Separator )
				{
					// Only words and images are tested against the width, so a trailing separator
					// may extend past the area without causing a break.
					if( ( line.Width > area ) && ( activeCount > 0 ) )
					{
						line.Width -= measuredUnit.Width;
						// measuredCount is the position of the last non-separator unit, so this
						// drops trailing separators: word, space, word, space gives 2 plus 1.
						line.ActiveCount = measuredCount + 1;

						Utils.AdjustLine( line, images );

						if( body.ResidualHeight < line.Height )
						{
							return false;
						}

						body.ActiveHeight += line.Height;

						if( index < ( count - 1 ) )
						{
							body.ActiveHeight += interval;
						}

						lines.Add( line );

						line = new Line();
						// The unit that overflowed starts the new line; the steps below add it
						// there.
						line.Width = measuredUnit.Width;
						line.ActiveWidth = measuredUnit.Width;

						marker.UnitIndex = index;

						activeCount = 0;
						measuredCount = 0;
					}
					else
					{
						line.ActiveWidth = line.Width;
						measuredCount = activeCount;
					}
				}

				// Image heights are not folded in here; images go to the list handed to
				// Utils.AdjustLine.
				if( measuredUnit.Type == UnitType.Image )
				{
					images.Add( (Xceed.Pdf.Layout.Text.Blocks.Image)measuredUnit );
				}
				else
				{
					if( line.Height < measuredUnit.Height )
					{
						line.Height = measuredUnit.Height;
					}

					if( line.Ascent < measuredUnit.Ascent )
					{
						line.Ascent = measuredUnit.Ascent;
					}
				}

				line.Units.Add( measuredUnit );
				activeCount++;

				// An end-of-line separator closes the line after being added to it, and the next
				// line begins at the following unit.
				if( measuredUnit as EOLSeparator != null )
				{
					line.ActiveCount = measuredCount + 1;

					line.Wrapped = true;

					Utils.AdjustLine( line, images );

					if( body.ResidualHeight < line.Height )
					{
						return false;
					}

					body.ActiveHeight += line.Height;

					if( index < ( count - 1 ) )
					{
						body.ActiveHeight += interval;
					}

					lines.Add( line );

					line = new Line();

					marker.UnitIndex = index + 1;

					activeCount = 0;
					measuredCount = 0;
				}

				index++;
			}

			// Whatever remains on the current line is committed the same way, including a line
			// with no units when the last unit was an EOLSeparator.
			if( count > 0 )
			{
				line.ActiveCount = measuredCount + 1;

				Utils.AdjustLine( line, images );

				if( body.ResidualHeight < line.Height )
				{
					return false;
				}

				body.ActiveHeight += line.Height;

				if( index < ( count - 1 ) )
				{
					body.ActiveHeight += interval;
				}

				lines.Add( line );
			}

			marker.UnitIndex = index;

			return true;
		}

		public void DropLayout()
		{
			// Forces the next Measure to recompose units from the atoms and start again from the
			// first unit and line.
			_units = null;
			_marker.Reset();
		}
	}
}
