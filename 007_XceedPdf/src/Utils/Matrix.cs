/*
 * Stores six float coefficients named for scale, rotation, skew and position. They are set
 * together through Values, in constructor order, or one at a time through the properties. No
 * arithmetic is done here. The parameterless constructor sets all six to 0, both scales included.
 */
namespace Xceed.Pdf.Utils
{
	public class Matrix
	{
		public Matrix()
		{
			Values(0, 0, 0, 0, 0, 0);
		}

		public Matrix(float xScale, float rotate, float skew, float yScale, float xPos, float yPos)
		{
			Values(xScale, rotate, skew, yScale, xPos, yPos);
		}

		public float XScale
		{
			get { return _xScale; }
			set { _xScale = value; }
		}

		public float Rotate
		{
			get { return _rotate; }
			set { _rotate = value; }
		}

		public float Skew
		{
			get { return _skew; }
			set { _skew = value; }
		}

		public float YScale
		{
			get { return _yScale; }
			set { _yScale = value; }
		}

		public float XPos
		{
			get { return _xPos; }
			set { _xPos = value; }
		}

		public float YPos
		{
			get { return _yPos; }
			set { _yPos = value; }
		}

		public void Values(float xScale, float rotate, float skew, float yScale, float xPos, float yPos)
		{
			_xScale = xScale;
			_rotate = rotate;
			_skew = skew;
			_yScale = yScale;
			_xPos = xPos;
			_yPos = yPos;
		}

		private float _xScale;
		private float _rotate;
		private float _skew;
		private float _yScale;
		private float _xPos;
		private float _yPos;
	}
}
