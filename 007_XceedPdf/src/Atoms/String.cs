/*
 * Writes text as a string token. All chars at or below 255 give one byte each; a char above that
 * makes the whole string a two-byte form led by the bytes FE FF, each char written high byte
 * first.
 */
using System;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Encryption;

namespace Xceed.Pdf.Atoms
{
	public class String : Atom
	{
		#region data-members

		private string				_value;
		
		#endregion

		#region construtors and destructor

		public String() :
			this( "" )
		{
		}

		public String( string value )
		{
			_value = value;
		}

		#endregion

		#region public functions

		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		public override void Write( IOutputStream stream )
		{
			Encryptor encryptor = stream.Encryptor;
			int length = _value.Length;
			byte[] data1 = new byte[length];
			// Both encodings are built in a single pass. data1 keeps each char's low byte, while
			// data2 holds the two prefix bytes followed by two bytes per char, so its length is 2
			// * length + 2.
			byte[] data2 = new byte[length * 2 + 2];
			data2[0] = (byte)0xFE;
			data2[1] = (byte)0xFF;
			int index2 = 2;
			int count = 0;
			bool isUnicode = false;
			while ( count < length )
			{
				char ch = _value[count];
				if ( ch > 255 )
				{
					isUnicode = true;
				}
				byte high = (byte)( ch >> 8 );
				byte low = (byte)( ch );
				data1[count] = low;
				++count;
				data2[index2] = high;
				++index2;
				data2[index2] = low;
				++index2;
			}
			byte[] data = null;
			if ( isUnicode )
			{
				data = data2;
			}
			else
			{
				data = data1;
			}
			
			// With an encryptor the chosen bytes are RC4-encrypted and written as hex inside angle
			// brackets; otherwise they go inside parentheses in Escape format. Either way the
			// stream's Unicode flag is on only while the two-byte form is written, and the format
			// is reset to Default before the closing bracket.
			if ( encryptor != null )
			{
				RC4Encryptor rc4 = encryptor.RC4Encryptor;
				byte[] rc4Data = rc4.Encrypt( data, encryptor.Key, Encryptor.KeyLength );
				
				stream.Write( "<" );
				stream.Format = StreamFormat.Hex;
				if ( isUnicode )
				{
					stream.Unicode = true;
					stream.Write( rc4Data );
					stream.Unicode = false;
				}
				else
				{
					stream.Write( rc4Data );
				}
				stream.Format = StreamFormat.Default;
				stream.Write( ">" );
			}
			else
			{
				stream.Write( "(" );
				stream.Format = StreamFormat.Escape;
				if ( isUnicode )
				{
					stream.Unicode = true;
					stream.Write( data );
					stream.Unicode = false;
				}
				else
				{
					stream.Write( data );
				}
				stream.Format = StreamFormat.Default;
				stream.Write( ")" );
			}
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
