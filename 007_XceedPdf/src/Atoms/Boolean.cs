/*
 * Wraps a bool atom whose Write passes the value to the stream's bool overload, which chooses its
 * text. The parameterless constructor starts at false.
 */
using System;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Boolean : Atom
	{
		#region data-members

		private bool				_value;
		
		#endregion

		#region construtors and destructor

		public Boolean() :
			this( false )
		{
		}

		public Boolean( bool value )
		{
			_value = value;
		}

		#endregion

		#region public functions

		public bool Value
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
