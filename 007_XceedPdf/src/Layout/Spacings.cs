/*
 * Stores four side spacings, all 0 when made, which can be set one by one, all at once, or copied
 * from another Spacings.
 */
namespace Xceed.Pdf.Layout
{
	/// <summary>
	/// Outer spacing per side of a block: the space its container leaves around it.
	/// </summary>
	public class Spacings
	{
		private float _left;
		private float _top;
		private float _right;
		private float _bottom;

		public Spacings()
		{
			_left   = 0;
			_top    = 0;
			_right  = 0;
			_bottom = 0;
		}

		public float Left
		{
			get
			{
				return _left;
			}

			set
			{
				_left = value;
			}
		}

		public float Top
		{
			get
			{
				return _top;
			}

			set
			{
				_top = value;
			}
		}

		public float Right
		{
			get
			{
				return _right;
			}

			set
			{
				_right = value;
			}
		}

		public float Bottom
		{
			get
			{
				return _bottom;
			}

			set
			{
				_bottom = value;
			}
		}

		public Spacings Value
		{
			get
			{
				// The getter returns this same object, not a copy.
				return this;
			}

			set
			{
				// A null value is ignored and the four sides keep their values.
				if (value != null)
				{
					_left   = value.Left;
					_top    = value.Top;
					_right  = value.Right;
					_bottom = value.Bottom;
				}
			}
		}

		/// <summary>
		/// Gives every side the same value.
		/// </summary>
		public void SetSpacings(float value)
		{
			_left   = value;
			_top    = value;
			_right  = value;
			_bottom = value;
		}
	}
}
