/*
 * Writes a name token as a slash followed by the stored text exactly as held, with no characters
 * escaped.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	public class Name : Atom
	{
		#region data-members

		private string				_value;
		
		#endregion

		#region construtors and destructor

		public Name() :
			this( "" )
		{
		}

		public Name( string value )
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
			stream.Write( "/" );
			// An empty value is written as /NoName, so the output never holds a bare slash.
			if ( _value.Length > 0 )
			{
				stream.Write( _value );
			}
			else
			{
				stream.Write( "NoName" );
			}
		}

		#endregion

		#region protected functions
		#endregion

		#region private functions
		#endregion
	}
}
