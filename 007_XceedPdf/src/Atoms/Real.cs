/*
 * Number atom holding a float that is written through the stream's float overload, which decides
 * the text form; the default is zero.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Real : Number
	{
		#region data-members

		private float			_value;
		
		#endregion

		#region construtors and destructor

		public Real() :
			this( 0 )
		{
		}

		public Real( float value )
		{
			_value = value;
		}

		#endregion
		
		#region public functions

		public float Value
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
