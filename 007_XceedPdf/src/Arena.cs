/*
 * Base for a drawing surface that keeps its own lists of fonts, images, extended graphics states,
 * patterns and templates, plus a stack of graphics states. Each resource lookup first asks the
 * Document inherited from Object as _document for the shared object. It then appends the object to
 * this surface's list unless the same reference is already there, so a resource used many times is
 * listed once. Font and image lookups also OR flags into _procset. SaveState and RestoreState swap
 * the current GraphicsState through _states.
 */
using System;
using SysDraw = System.Drawing;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Collections;

namespace Xceed.Pdf
{
	public class Arena : Object
	{
		#region data-members
		
		protected float				_width;
		protected float				_height;
		/// <summary>
		/// Bit flags added as fonts and images are requested; the constructor starts them at zero.
		/// </summary>
		protected StreamProcset		_procset;
		protected FontCollection	_fonts;
		protected ImageCollection	_images;
		protected ExtGStateCollection	_egStates;
		protected PatternCollection	_patterns;
		protected TemplateCollection	_templates;
		/// <summary>
		/// Holds the states that were current before each SaveState, so that RestoreState can
		/// return them in reverse order.
		/// </summary>
		protected Stack				_states;	
		protected GraphicsState		_state;
		protected Stream			_stream;
		protected Graphics			_graphics;
		
		#endregion

		#region construtors and destructor

		public Arena()
		{
			_width = 0;
			_height = 0;
			_procset = 0;
			_fonts = new FontCollection();
			_images = new ImageCollection();
			_egStates = new ExtGStateCollection();
			_patterns = new PatternCollection();
			_templates = new TemplateCollection();
			_states = new Stack();
			_state = new GraphicsState();
			_stream = new Stream();
			_graphics = null;
		}

		#endregion

		#region public functions

		public float Width
		{
			get
			{
				return _width;
			}
		}

		public float Height
		{
			get
			{
				return _height;
			}
		}

		public StreamProcset Procset
		{
			get
			{
				return _procset;
			}
		}

		public GraphicsState State
		{
			get
			{
				return _state;
			}
		}

		public Stream Stream
		{
			get
			{
				return _stream;
			}
		}

		public Graphics Graphics
		{
			get
			{
				return _graphics;
			}
		}

		/// <summary>
		/// Pushes the current state and makes the given state current; pair each call with
		/// RestoreState.
		/// </summary>
		public void SaveState( GraphicsState state )
		{
			_states.Push( _state );
			_state = state;
		}
		
		/// <summary>
		/// Pops the last saved state when there is one. With an empty stack the current state stays
		/// in place and is returned unchanged, so an extra restore does nothing.
		/// </summary>
		public GraphicsState RestoreState()
		{
			if ( _states.Size > 0 )
			{
				_state = (GraphicsState)_states.Pop();
			}
			
			return _state;
		}
		
		/// <summary>
		/// Gets the font from the document, then scans _fonts by reference. A font not yet listed
		/// is appended and sets the Text flag. A null result is returned without being listed.
		/// </summary>
		public Font Font( SysDraw.Font internalFont, bool embed )
		{
			Font font = _document.Font( internalFont, embed );
			
			if ( font != null )
			{
				int index = 0;
				int size = _fonts.Size;
				bool found = false;
				
				while ( !found && index < size )
				{
					if ( font == _fonts[index] )
					{
						found = true;
					}
					else
					{
						++index;
					}
				}

				if ( !found )
				{
					_procset |= StreamProcset.Text;
					_fonts.Add( font );
				}
			}
			
			return font;
		}

		/// <summary>
		/// Same lookup and listing as the System.Drawing overload, for a LocalFont.
		/// </summary>
		public Font Font( LocalFont localFont, bool embed )
		{
			Font font = _document.Font( localFont, embed );

			if ( font != null )
			{
				int index = 0;
				int size = _fonts.Size;
				bool found = false;
				
				while ( !found && index < size )
				{
					if ( font == _fonts[index] )
					{
						found = true;
					}
					else
					{
						++index;
					}
				}

				if ( !found )
				{
					_procset |= StreamProcset.Text;
					_fonts.Add( font );
				}
			}
			
			return font;
		}

		public Xceed.Pdf.Image Image(
			SysDraw.Image internalImage,
			ImageCompressor compressor,
			bool cached )
		{
			// FlateBWImageCompressor and FlateGreyImageCompressor set ImageB, and any other
			// compressor sets ImageC. The flag is set before the document lookup, so it stays set
			// even if the lookup returns null.
			if ( compressor is FlateBWImageCompressor ||
				 compressor is FlateGreyImageCompressor )
			{
				_procset |= StreamProcset.ImageB;
			}
			else
			{
				_procset |= StreamProcset.ImageC;
			}
			
			Xceed.Pdf.Image image = _document.Image( internalImage, compressor, cached );
			if ( image != null )
			{
				int index = 0;
				int size = _images.Size;
				bool found = false;
				
				while ( !found && index < size )
				{
					if ( image == _images[index] )
					{
						found = true;
					}
					else
					{
						++index;
					}
				}

				// A newly listed image also brings in its Mask, if it has one, right after it.
				if ( !found )
				{
					_images.Add( image );
				
					Xceed.Pdf.Image mask = image.Mask;
					if ( mask != null )
					{
						_images.Add( mask );
					}
				}
			}
			
			return image;
		}

		/// <summary>
		/// Resolves the graphics state to the document's ExtGState and lists it here once.
		/// </summary>
		public ExtGState ExtGState( GraphicsState state )
		{
			ExtGState extGState = _document.ExtGState( state );

			if ( extGState != null )
			{
				int index = 0;
				int size = _egStates.Size;
				bool found = false;

				while ( !found && index < size )
				{
					if ( extGState == _egStates[index] )
					{
						found = true;
					}
					else
					{
						++index;
					}
				}

				if ( !found )
				{
					_egStates.Add( extGState );
				}
			}

			return extGState;
		}

		public Pattern Pattern( SysDraw.Brush brush )
		{
			Pattern pattern = _document.Pattern( brush );
			if ( pattern != null )
			{
				int index = 0;
				int size = _patterns.Size;
				bool found = false;

				while ( !found && index < size )
				{
					if ( pattern == _patterns[index] )
					{
						found = true;
					}
					else
					{
						++index;
					}
				}

				if ( !found )
				{
					_patterns.Add( pattern );
				}
			}
			return pattern;
		}

		/// <summary>
		/// Takes the template directly rather than asking the document for it. Null is ignored, and
		/// a template already listed by reference is not added again.
		/// </summary>
		public void RegisterTemplate( Template template )
		{
			if ( template == null )
			{
				return;
			}

			int index = 0;
			int size = _templates.Size;
			bool found = false;

			while ( !found && index < size )
			{
				if ( template == _templates[index] )
				{
					found = true;
				}
				else
				{
					++index;
				}
			}

			if ( !found )
			{
				_templates.Add( template );
			}
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
