namespace Xceed.Pdf.Layout.Shape.Commands
{
	/// <summary>
	/// Adds a cubic Bezier segment with control points X1, Y1 and X2, Y2, ending at X3, Y3.
	/// </summary>
	public class CurveTo : Command
	{
		private float[] _values;

		public CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			_type = CommandType.CurveTo;
			_values = new float[] { x1, y1, x2, y2, x3, y3 };
		}

		public float X1 { get { return _values[0]; } }
		public float Y1 { get { return _values[1]; } }
		public float X2 { get { return _values[2]; } }
		public float Y2 { get { return _values[3]; } }
		public float X3 { get { return _values[4]; } }
		public float Y3 { get { return _values[5]; } }
	}
}
