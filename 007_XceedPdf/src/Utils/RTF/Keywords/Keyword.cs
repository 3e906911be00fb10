/*
 * Defines keyword descriptors for RTF reading. The base Keyword holds a symbol number and a
 * Target, and starts at symbol 0 with Target.Default. Destination, Flag and Symbol keywords differ
 * only by type, and each constructor sets both fields. Toggle keywords add an on/off state, and
 * value keywords add an integer. Subclass constructors run the base constructor first, then
 * overwrite its defaults.
 */
namespace Xceed.Pdf.Utils.RTF.Keywords
{
	public class Keyword
	{
		protected int _symbol;
		protected Target _target;

		public Keyword( )
		{
			_symbol = 0;
			_target = Target.Default;
		}

		#region Properties

		public int Symbol {
			get { return _symbol; }
			set { _symbol = value; }
		}

		public Target Target {
			get { return _target; }
			set { _target = value; }
		}

		#endregion
	}

	public class DestinationKeyword : Keyword
	{
		public DestinationKeyword( int symbol, Target target )
		{
			_symbol = symbol;
			_target = target;
		}
	}

	public class FlagKeyword : Keyword
	{
		public FlagKeyword( int symbol, Target target )
		{
			_symbol = symbol;
			_target = target;
		}
	}

	public class SymbolKeyword : Keyword
	{
		public SymbolKeyword( int symbol, Target target )
		{
			_symbol = symbol;
			_target = target;
		}

	}

	public class ToggleKeyword : Keyword
	{
		bool _active;

		/// <summary>
		/// Starts inactive when no state is given.
		/// </summary>
		public ToggleKeyword( int symbol, Target target )
			: this( symbol, target, false )
		{ }

		public ToggleKeyword( int symbol, Target target, bool active )
		{
			_symbol = symbol;
			_target = target;
			_active = active;
		}

		#region Properties

		public bool Active {
			get { return _active; }
			set { _active = value; }
		}

		#endregion
	}

	public class ValueKeyword : Keyword
	{
		private int _value;

		/// <summary>
		/// Both constructors go through InitData, and the value is 0 when none is passed.
		/// </summary>
		public ValueKeyword( int symbol, Target target )
		{
			InitData( symbol, target, 0 );
		}

		public ValueKeyword( int symbol, Target target, int value )
		{
			InitData( symbol, target, value );
		}

		private void InitData( int symbol, Target target, int value )
		{
			_symbol = symbol;
			_target = target;
			_value  = value;
		}

		#region Properties

		public int Value {
			get { return _value; }
			set { _value = value; }
		}

		#endregion

	}
}
