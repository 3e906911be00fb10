namespace Xceed.Pdf.Layout.Shape.Commands
{
	/// <summary>
	/// Adds a straight segment to X, Y.
	/// </summary>
	public class LineTo : Command
	{
		private float _x;
		private float _y;

		public LineTo(float x, float y)
		{
			_type = CommandType.LineTo;
			_x = x;
			_y = y;
		}

		public float X
		{
			get { return _x; }
		}

		public float Y
		{
			get { return _y; }
		}
	}
}
