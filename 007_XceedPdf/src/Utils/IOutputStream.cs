/*
 * Declares an output byte sink. It exposes the Buffer and Size it holds, plus settable Encryptor,
 * Format and Unicode options. Write overloads accept bytes, another stream, characters, strings,
 * numbers and booleans; WriteUnchecked covers bytes and streams, and Clear empties the sink.
 */
namespace Xceed.Pdf.Utils
{
	// **************************************************************************
	// ** Interface IOutputStream
	// **************************************************************************

	public interface IOutputStream
	{
		// PROPERTIES
		byte[] Buffer
		{
			get;
		}

		int Size
		{
			get;
		}

		Encryptor Encryptor
		{
			get;
			set;
		}

		StreamFormat Format
		{
			get;
			set;
		}

		bool Unicode
		{
			get;
			set;
		}


		// METHODS
		void Write( byte b );
		void Write( byte[] buffer );
		void Write( byte[] buffer, int size );
		void Write( byte[] buffer, int offset, int size );
		void Write( IOutputStream stream );

		void Write( char ch );
		void Write( char[] text );
		void Write( char[] text, int size );
		void Write( char[] text, int offset, int size );
		void Write( string text );

		void Write( int value );
		void Write( long value );
		void Write( ulong value );
		void Write( float value );
		void Write( bool value );

		/// <summary>
		/// WriteUnchecked has no char, string or number forms, only byte arrays and another
		/// IOutputStream.
		/// </summary>
		void WriteUnchecked( byte[] buffer );
		void WriteUnchecked( byte[] buffer, int size );
		void WriteUnchecked( byte[] buffer, int offset, int size );
		void WriteUnchecked( IOutputStream stream );
		void Clear();
	}
}
