/*
 * Declares Number, an empty common base for numeric atoms, along with two subclasses. Flags holds
 * an unsigned 64-bit value and Integer a signed 32-bit value, and each writes through the stream
 * overload for its type. Both default to zero.
 */
using System;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Atoms
{
	/// <summary>
	/// Has no Write of its own, so a plain Number writes nothing.
	/// </summary>
	public class Number : Atom
	{
		public Number()
		{
		}
	}

	/// <summary>
	/// Holds bit fields as ulong so that all 64 bits are kept and written as an unsigned value.
	/// </summary>
	public class Flags : Number
	{
		#region data-members

		private ulong		_value;
		
		#endregion

		#region construtors and destructor

		public Flags() :
			this( 0 )
		{
		}

		public Flags( ulong value )
		{
			_value = value;
		}

		#endregion

		#region public functions

		public ulong Value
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

	public class Integer : Number
	{
		#region data-members

		private int			_value;
		
		#endregion

		#region construtors and destructor

		public Integer() :
			this( 0 )
		{
		}

		public Integer( int value )
		{
			_value = value;
		}

		#endregion
		
		#region public functions

		public int Value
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
