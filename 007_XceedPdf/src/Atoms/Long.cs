/*
 * Number atom holding a 64-bit signed value, written through the stream's long overload; the
 * default constructor starts it at zero.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Long : Number
	{
		#region data-members

		private long			_value;
		
		#endregion

		#region construtors and destructor

		public Long() :
			this( 0 )
		{
		}

		public Long( long value )
		{
			_value = value;
		}

		#endregion
		
		#region public functions

		public long Value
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
			stream.Write( _value );
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
