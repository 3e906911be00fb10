namespace Xceed.Pdf
{
	/// <summary>
	/// The vertical measures of the current font, as Graphics.FontMetrics reports them.
	/// </summary>
	public class FontMetrics
	{
		private float _ascent;
		private float _descent;
		private float _height;

		public float Ascent
		{
			get { return _ascent; }
			set { _ascent = value; }
		}

		public float Descent
		{
			get { return _descent; }
			set { _descent = value; }
		}

		public float Height
		{
			get { return _height; }
			set { _height = value; }
		}
	}
}
