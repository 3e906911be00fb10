namespace Xceed.Pdf.Layout.Shape.Commands
{
	/// <summary>
	/// Starts a new subpath at X, Y.
	/// </summary>
	public class MoveTo : Command
	{
		private float _x;
		private float _y;

		public MoveTo(float x, float y)
		{
			_type = CommandType.MoveTo;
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
