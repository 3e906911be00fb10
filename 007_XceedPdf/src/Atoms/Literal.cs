/*
 * Writes a byte array as a hex string between angle brackets. The stream switches to Hex format
 * only for the payload and returns to Default before the closing bracket, so later writes are not
 * hex-encoded.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Literal : Atom
	{
		#region data-members

		private byte[]				_value;
		
		#endregion

		#region construtors and destructor

		public Literal() :
			this( null )
		{
		}

		public Literal( byte[] value )
		{
			_value = value;
		}

		#endregion

		#region public functions

		public byte[] Value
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
			stream.Write( "<" );
			stream.Format = StreamFormat.Hex;
			stream.Write( _value );
			stream.Format = StreamFormat.Default;
			stream.Write( ">" );
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
