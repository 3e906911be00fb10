/*
 * Builds a PDF tiling pattern that repeats one image. Set InternalImage and Compressor first. Init
 * then registers the image with the document, sizes the tile box and steps to the image, and
 * writes a small content stream that paints it. WriteBody compresses or encodes that content
 * according to the document options and writes the pattern dictionary and stream. Without Init, or
 * when either input is missing, the pattern keeps a 1 by 1 box, steps of 1 and empty content.
 */
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;

namespace Xceed.Pdf
{
	public class TilingPattern : Pattern
	{
		private System.Drawing.Image _internalImage;
		private ImageCompressor _compressor;
		private Image _image;
		private System.Drawing.RectangleF _bBox;
		private float _xStep;
		private float _yStep;

		/// <summary>
		/// Holds the drawing operators for one tile. WriteBody replaces it with its encoded form
		/// and then drops it.
		/// </summary>
		private OutputStream _content;


		public TilingPattern() : this(0)
		{
		}

		public TilingPattern(int index)
		{
			_index = index;

			_internalImage = null;
			_compressor = null;
			_image = null;
			_bBox = new System.Drawing.RectangleF(0f, 0f, 1f, 1f);
			_xStep = 1f;
			_yStep = 1f;

			_content = new OutputStream();
		}

		public override void Init()
		{
			if( _internalImage == null )
				return;

			if( _compressor == null )
				return;

			// A null result from the document leaves the default box, the default steps and empty
			// content.
			_image = _document.Image( _internalImage, _compressor, false);

			if( _image != null )
			{
				// The box and steps equal the image size, so tiles meet edge to edge with no gap;
				// a 40 by 30 image gives steps of 40 and 30.
				_bBox.Width = _image.Width;
				_bBox.Height = _image.Height;
				_xStep = _image.Width;
				_yStep = _image.Height;

				// The operators save the graphics state, scale the unit image square up to the
				// image size (40 0 0 30 0 0 cm for the image above), paint it by its resource name
				// and restore the state.
				_content.Write("q ");
				_content.Write( (byte)'\n' );
				_content.Write( _image.Width );
				_content.Write(" ");
				_content.Write("0 0 " );
				_content.Write( _image.Height );

				_content.Write(" 0 0 " );
				_content.Write("cm ");
				_content.Write("/");
				_content.Write(_image.ResourceName());
				_content.Write(" Do");
				_content.Write( (byte)'\n' );
				_content.Write("Q ");
				_content.Write( (byte)'\n' );
			}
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

		public System.Drawing.RectangleF BBox
		{
			get
			{
				return _bBox;
			}
			set
			{
				_bBox = value;
			}
		}

		public float XStep
		{
			get
			{
				return _xStep;
			}
			set
			{
				_xStep = value;
			}
		}

		public float YStep
		{
			get
			{
				return _yStep;
			}
			set
			{
				_yStep = value;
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
			entries.Add( new Name("PatternType"), new Integer(1));
			entries.Add( new Name("PaintType"), new Integer(1));
			entries.Add( new Name("TilingType"), new Integer(1));

			entries.Add( new Name("BBox"), new Rectangle( _bBox));
			entries.Add( new Name("XStep"), new Real( _xStep));
			entries.Add( new Name("YStep"), new Real( _yStep));

			Array array3 = new Array();
			array3.Content.Add( new Real(_matrix.XScale));
			array3.Content.Add( new Real(_matrix.Rotate));
			array3.Content.Add( new Real(_matrix.Skew));
			array3.Content.Add( new Real(_matrix.YScale));
			array3.Content.Add( new Real(_matrix.XPos));
			array3.Content.Add( new Real(_matrix.YPos));
			entries.Add( new Name("Matrix"), array3);

			// Resources is written only when Init produced an image. It names the image under its
			// resource name so that the Do operator in the content can find it.
			if( _image != null )
			{
				Dictionary dictResources = new Dictionary();
				dictResources.WrapBound = 1; 

				Array procset = new Array();
				procset.Content.Add( new Name("PDF"));
				procset.Content.Add( new Name("ImageC"));
				dictResources.Content.Add( new Name("ProcSet"), procset);

				Dictionary dictXObject = new Dictionary();
				dictXObject.Content.Add( new Name( _image.ResourceName() ), new Reference( _image ));
				dictResources.Content.Add( new Name("XObject"), dictXObject);

				entries.Add( new Name("Resources"), dictResources);

			}

			// Filters are chosen here from the document options rather than through
			// Stream.ApplyFilters. Content under 50 bytes is not compressed, so a 20-byte tile
			// stream is stored raw.
			StreamFilter filters = StreamFilter.None;

			if( (_document.Options & DocumentOption.Compress) == DocumentOption.Compress )
			{
				if( _content.Size >= 50 )
				{
					_content = _document.FlateEncoder.Encode( _content );
					filters |= StreamFilter.FlateDecode;
				}
			}

			if( (_document.Options & DocumentOption.Encode) == DocumentOption.Encode )
			{
				_content.Write( (byte)'\r' );
				_content = _document.ASCII85Encoder.Encode(_content );
				filters |= StreamFilter.ASCII85Decode;
			}

			// The extra one covers the carriage return that is written after the bytes or appended
			// before encryption.
			entries.Add( new Name("Length"), new Long( _content.Size + 1 ) );

			if( filters != StreamFilter.None )
			{
				Array array2 = new Array();
				array2.Shrink = true;

				// ASCII85Decode is named before FlateDecode because it was applied last, and a
				// reader undoes the filters in list order.
				if( ( filters & StreamFilter.ASCII85Decode) == StreamFilter.ASCII85Decode )
				{
					array2.Content.Add( new Name("ASCII85Decode"));
				}
				if( ( filters & StreamFilter.FlateDecode) == StreamFilter.FlateDecode )
				{
					array2.Content.Add( new Name("FlateDecode"));
				}
				entries.Add( new Name("Filter"), array2 );
			}

			dict.Write(stream);
			stream.Write( (byte)'\n' );

			stream.Write( "stream" );
			stream.Write( (byte)'\r' );
			stream.Write( (byte)'\n' );

			Encryptor encryptor = stream.Encryptor;
			if( encryptor != null)
			{
				_content.Write( (byte)'\r' );
				Utils.Encryption.RC4Encryptor crypt = encryptor.RC4Encryptor;
				byte[] buffer = crypt.Encrypt( _content.Buffer, _content.Size, encryptor.Key, Encryptor.KeyLength);
				stream.WriteUnchecked( buffer);
			}
			else
			{
				stream.WriteUnchecked( _content );
				stream.Write( (byte)'\r' );
			}

			stream.Write( "endstream" );

			// memory management
			_content = null;
		}
	}
}
