using System;
using System.IO;

namespace Xceed.Pdf.Utils.WMF
{
	/// <summary>
	/// A metafile object (pen, brush, font or other) as its create record loads it into the
	/// object table.
	/// </summary>
	public class Object
	{
		protected ObjectType _type;

		public Object()
		{
			_type = ObjectType.Default;
		}

		public ObjectType Type
		{
			get { return _type; }
		}

		public virtual void Load( InputStream stream )
		{
		}
	}

	/// <summary>
	/// A LOGBRUSH: style (0 solid, 1 null, 2 hatched), colour and hatch.
	/// </summary>
	public class Brush : Object
	{
		int _style;
		System.Drawing.Color _color;
		int _hatch;

		public Brush()
		{
			_type = ObjectType.Brush;
			_style = 0;
			_color = System.Drawing.Color.White;
			_hatch = 0;
		}

		public override void Load( InputStream stream )
		{
			_style = stream.ReadShort();
			_color = stream.ReadColor();
			_hatch = stream.ReadShort();
		}

		/// <summary>Null for the null brush; hatches use the state's background colour.</summary>
		public System.Drawing.Brush InternalBrush( State state )
		{
			switch( _style )
			{
				case 1:
					return null;
				case 2:
					System.Drawing.Drawing2D.HatchStyle hatch;
					switch( _hatch )
					{
						case 1: hatch = System.Drawing.Drawing2D.HatchStyle.Vertical; break;
						case 2: hatch = System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal; break;
						case 3: hatch = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal; break;
						case 4: hatch = System.Drawing.Drawing2D.HatchStyle.Cross; break;
						case 5: hatch = System.Drawing.Drawing2D.HatchStyle.DiagonalCross; break;
						default: hatch = System.Drawing.Drawing2D.HatchStyle.Horizontal; break;
					}
					return new System.Drawing.Drawing2D.HatchBrush( hatch, _color, state.BackColor );
				default:
					return new System.Drawing.SolidBrush( _color );
			}
		}
	}

	/// <summary>
	/// A LOGFONT with 16-bit fields: height, width, escapement (tenths of a degree), orientation,
	/// weight, italic, underline, strike-out, charset, three precision bytes and the face name.
	/// </summary>
	public class Font : Object
	{
		int _height;
		int _escapement;
		int _weight;
		bool _italic;
		bool _underline;
		bool _strikeout;
		int _charset;
		string _faceName;

		public Font()
		{
			_type = ObjectType.Font;
			_height = 12;
			_weight = 400;
			_faceName = "Arial";
		}

		public int Charset
		{
			get { return _charset; }
		}

		/// <summary>The text angle in degrees.</summary>
		public float Angle
		{
			get { return _escapement / 10F; }
		}

		public override void Load( InputStream stream )
		{
			_height = stream.ReadShort();
			stream.ReadShort(); // width
			_escapement = stream.ReadShort();
			stream.ReadShort(); // orientation
			_weight = stream.ReadShort();
			_italic = stream.ReadByte() != 0;
			_underline = stream.ReadByte() != 0;
			_strikeout = stream.ReadByte() != 0;
			_charset = stream.ReadByte();
			stream.Position += 4; // precisions, quality, pitch and family

			System.Text.StringBuilder name = new System.Text.StringBuilder();
			for( int i = 0; i < 32; i++ )
			{
				byte b = stream.ReadByte();
				if( b == 0 )
					break;
				name.Append( ( char ) b );
			}
			if( name.Length > 0 )
				_faceName = name.ToString();
		}

		/// <summary>
		/// The drawing font: the height scaled like a vertical length, the face name passed
		/// through the metafile's font mapper when it has one.
		/// </summary>
		public System.Drawing.Font InternalFont( State state )
		{
			float size = Math.Abs( ( _height * state.ScaleY ) / state.ExtentY );
			if( size < 1 )
				size = 1;

			System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
			if( _weight >= 700 )
				style |= System.Drawing.FontStyle.Bold;
			if( _italic )
				style |= System.Drawing.FontStyle.Italic;
			if( _underline )
				style |= System.Drawing.FontStyle.Underline;
			if( _strikeout )
				style |= System.Drawing.FontStyle.Strikeout;

			string name = _faceName;
			if( state.Metafile != null && state.Metafile.FontMapper != null )
				name = state.Metafile.FontMapper.Map( name );

			return new System.Drawing.Font( name, size, style, System.Drawing.GraphicsUnit.Point );
		}
	}

	/// <summary>
	/// A device-independent bitmap of a STRETCHDIB record: the BITMAPINFO header, its colour
	/// table and the bits, read into a bitmap.
	/// </summary>
	public class Bitmap : Object
	{
		System.Drawing.Bitmap _internalBitmap;

		public System.Drawing.Bitmap InternalBitmap
		{
			get { return _internalBitmap; }
		}

		public override void Load( InputStream stream )
		{
			int start = stream.Position;
			int headerSize = stream.ReadInt();
			int width = stream.ReadInt();
			int height = stream.ReadInt();
			stream.ReadShort(); // planes
			int bitCount = stream.ReadShort();
			int compression = stream.ReadInt();
			int imageSize = stream.ReadInt();
			stream.Position += 8; // resolution
			int colorsUsed = stream.ReadInt();

			int colorTable = colorsUsed != 0 ? colorsUsed * 4 : ( bitCount <= 8 ? ( 1 << bitCount ) * 4 : 0 );
			if( compression == 3 && headerSize == 40 )
				colorTable += 12;
			if( imageSize == 0 )
				imageSize = ( ( width * bitCount + 31 ) / 32 * 4 ) * Math.Abs( height );

			int dibSize = Math.Min( headerSize + colorTable + imageSize, stream.Length - start );
			if( headerSize < 40 || width <= 0 || dibSize <= headerSize )
				return;

			// A BMP file is the DIB behind a 14-byte file header.
			byte[] file = new byte[ 14 + dibSize ];
			file[ 0 ] = ( byte ) 'B';
			file[ 1 ] = ( byte ) 'M';
			BitConverter.GetBytes( file.Length ).CopyTo( file, 2 );
			BitConverter.GetBytes( 14 + headerSize + colorTable ).CopyTo( file, 10 );
			System.Array.Copy( stream.Buffer, start, file, 14, dibSize );
			stream.Position = start + dibSize;

			try
			{
				using( MemoryStream memory = new MemoryStream( file ) )
				using( System.Drawing.Bitmap loaded = new System.Drawing.Bitmap( memory ) )
					_internalBitmap = new System.Drawing.Bitmap( loaded );
			}
			catch( ArgumentException )
			{
				_internalBitmap = null;
			}
		}
	}
}
