/*
 * Writes a content-stream fragment that draws an image: a cm matrix scaling by the stored width
 * and height and translating to the stored position, then a Do naming the image resource.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Utils
{
	/// <summary>
	/// Summary description for ImageOperator.
	/// </summary>
	public class ImageOperator : Operator
	{
		private float _xPos;
		private float _yPos;
        private float _width;
        private float _height;

		#region Constructors

		public ImageOperator()
		{
			_xPos = 0.0f;
			_yPos = 0.0f;
			_width = 0.0f;
            _height = 0.0f;
		}

		#endregion

		#region Methods

		public void Position(float x, float y)
		{
			_xPos = x;
			_yPos = y;
		}

		public void Size(float width, float height)
		{
            _width = width;
			_height = height;
		}

        /// <param name="image">Image to out</param>
        public void OutImage(Image image) 
		{
			// Output happens only when the operator is active and an image is given; for example,
			// width 100, height 50 at (10, 20) gives "100 0 0 50 10 20 cm /name Do" plus a
			// newline.
			if(_active && image != null) 
			{
				_stream.Write(_width);
				_stream.Write(" ");
				_stream.Write("0 0 ");
				_stream.Write(_height);
				_stream.Write(" ");
				_stream.Write(_xPos);
				_stream.Write(" ");
				_stream.Write(_yPos);
				_stream.Write(" ");
				_stream.Write("cm ");
				_stream.Write("/");
                _stream.Write(image.ResourceName());
				_stream.Write(" Do");
				_stream.Write((byte)0x0A);
	
				_empty = false;
			}
		}

		#endregion

	}
}
