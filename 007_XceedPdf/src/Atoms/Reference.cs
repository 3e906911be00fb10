/*
 * Writes an indirect reference to an Object as its Id, a space, its GenerationId and R; id 12 with
 * generation 0 gives 12 0 R. With no target, nothing at all is written.
 */
using System;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Reference : Atom
	{
		#region data-members

		private Object			_value;
		
		#endregion

		#region construtors and destructor

		public Reference() :
			this( null )
		{
		}

		public Reference( Object value )
		{
			_value = value;
		}

		#endregion

		#region public functions

		public Object Value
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
			if ( _value != null )
			{
				stream.Write( _value.Id );
				stream.Write( " " );
				stream.Write( _value.GenerationId );
				stream.Write( " R" );
			}
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
