/*
 * An atom carrying an image together with the size to draw it at, its alignment, an optional
 * compressor and an optional hyperlink; every constructor tags it as AtomType.Image.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Layout.Text.Atoms
{
	public class ImageAtom : Atom
	{
		private System.Drawing.Image _internalImage;
		private float _width;
		private float _height;
		private ImageAlignment _alignment;
		private ImageCompressor _compressor;


		/// <summary>
		/// The parameterless form has no image, zero width and height, Bottom alignment, and no
		/// compressor or hyperlink.
		/// </summary>
		public ImageAtom()
			: this( null, 0.0F, 0.0F, ImageAlignment.Bottom, null, null )
		{


		}


		public ImageAtom( System.Drawing.Image internalImage, float width, float height, ImageAlignment alignment, ImageCompressor compressor, Hyperlink hyperlink )
		{
			_type = AtomType.Image;

			_internalImage = internalImage;
			_width = width;
			_height = height;
			_alignment = alignment;
			_hyperlink = hyperlink;
			_compressor = compressor;
		}


		public System.Drawing.Image InternalImage
		{
			get
			{
				return _internalImage;
			}
			set
			{
				_internalImage = value;
			}
		}


		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}


		public float Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}


		public ImageAlignment Alignment
		{
			get
			{
				return _alignment;
			}
			set
			{
				_alignment = value;
			}
		}


		public ImageCompressor Compressor
		{
			get
			{
				return _compressor;
			}
			set
			{
				_compressor = value;
			}
		}
	}
}
