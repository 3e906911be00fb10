/*
 * A mutable record of a rectangle's left, top, width, height and rotation, rotating about the
 * center by default. Arc and Chord build a fresh one from their own fields on each read of their
 * Location property.
 */
namespace Xceed.Pdf.Layout
{
	public class Location
	{
		private float        _left;
		private float        _top;
		private float        _width;
		private float        _height;
		private float        _rotationAngle;
		private RotationBase _rotationBase;

		/// <summary>
		/// The default is a zero-sized rectangle at the origin with no rotation, based at the
		/// center.
		/// </summary>
		public Location() : this(0.0f, 0.0f, 0.0f, 0.0f, 0.0f, RotationBase.Center)
		{
		}

		public Location(float left, float top, float width, float height, float rotationAngle, RotationBase rotationBase)
		{
			_left          = left;
			_top           = top;
			_width         = width;
			_height        = height;
			_rotationAngle = rotationAngle;
			_rotationBase  = rotationBase;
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

		public float Width
		{
			get
			{
				return _width;
			}

			set
			{
				_width = value;
			}
		}

		public float Height
		{
			get
			{
				return _height;
			}

			set
			{
				_height = value;
			}
		}

		public float RotationAngle
		{
			get
			{
				return _rotationAngle;
			}

			set
			{
				_rotationAngle = value;
			}
		}

		public RotationBase RotationBase
		{
			get
			{
				return _rotationBase;
			}

			set
			{
				_rotationBase = value;
			}
		}
	}
}
