/*
 * Writes a DateTime as a date string made of D: followed by a four-digit year and then two-digit
 * month, day, hour, minute and second, each zero-padded. A month of 3, for example, becomes 03.
 */
using System;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Encryption;

namespace Xceed.Pdf.Atoms
{
	public class Date : Atom
	{
		#region data-members

		private DateTime		_value;
		
		#endregion

		#region construtors and destructor

		/// <summary>
		/// Defaults to the current local time.
		/// </summary>
		public Date() :
			this( DateTime.Now )
		{
		}

		public Date( DateTime value )
		{
			_value = value;
		}

		#endregion

		#region public functions

		public DateTime Value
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
			// With an encryptor on the stream, the text is built in a separate buffer and
			// RC4-encrypted with the encryptor's key. It is then written as hex between angle
			// brackets, and the format is set back to Default before the closing bracket. Without
			// an encryptor the same digits go straight out inside parentheses.
			if ( encryptor != null )
			{
				stream.Write( "<" );
				stream.Format = StreamFormat.Hex;
				
				RC4Encryptor rc4 = encryptor.RC4Encryptor;
				OutputStream buffer = new OutputStream();
				
				buffer.Write( "D:" );
				string time = _value.Year.ToString( "0000" );
				buffer.Write( time );
				time = _value.Month.ToString( "00" );
				buffer.Write( time );
				time = _value.Day.ToString( "00" );
				buffer.Write( time );
				time = _value.Hour.ToString( "00" );
				buffer.Write( time );
				time = _value.Minute.ToString( "00" );
				buffer.Write( time );
				time = _value.Second.ToString( "00" );
				buffer.Write( time );
				byte[] data = rc4.Encrypt( buffer.Buffer, buffer.Size, encryptor.Key, Encryptor.KeyLength );
				stream.Write( data );
				
				stream.Format = StreamFormat.Default;
				stream.Write( ">" );
			}
			else
			{
				string time;
				stream.Write( "(D:" );
				time = _value.Year.ToString( "0000" );
				stream.Write( time );
				time = _value.Month.ToString( "00" );
				stream.Write( time );
				time = _value.Day.ToString( "00" );
				stream.Write( time );
				time = _value.Hour.ToString( "00" );
				stream.Write( time );
				time = _value.Minute.ToString( "00" );
				stream.Write( time );
				time = _value.Second.ToString( "00" );
				stream.Write( time );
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
