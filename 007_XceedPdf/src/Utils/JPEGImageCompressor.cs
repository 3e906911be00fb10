using System;
using System.Drawing.Imaging;

namespace Xceed.Pdf.Utils
{
	/// <summary>
	/// Summary description for JPEGImageCompressor.
	/// </summary>
	public class JPEGImageCompressor : ImageCompressor
	{
		/// <summary>
		/// Passed to the codec unchecked.
		/// </summary>
		private int _quality; // from 0 to 100

		#region Constructors
		public JPEGImageCompressor() : this(75)
		{
		}

		public JPEGImageCompressor(int quality)
		{
			_quality = quality;
		}
		#endregion

        #region Properties
    
        /// <summary>
		/// Gets or sets JPEG quality (from 0 to 100)
		/// </summary>
		public int Quality 
        {
			get
            {
				return _quality;
			}
			set
            {
				_quality = value;
			}
		}
		
        #endregion

        #region Methods

		private static ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for(j = 0; j < encoders.Length; j++)
			{
				// Exact, case-sensitive match on the MIME string; returns null when no encoder
				// matches.
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

		/// <summary>
		/// Compresses the image as JPEG and writes it to the stream.
		/// </summary>
		/// <param name="image">Image to compress</param>
		/// <param name="stream">Stream to which the compressed data are written</param>
		public override void Compress(System.Drawing.Image image, IOutputStream stream) 
		{
			if(image == null)
				return;
						
			ImageCodecInfo myImageCodecInfo;
			System.Drawing.Imaging.Encoder myEncoder;
			EncoderParameter myEncoderParameter;
			EncoderParameters myEncoderParameters;

			// Get an ImageCodecInfo object that represents the JPEG codec.
			myImageCodecInfo = GetEncoderInfo("image/jpeg");

			// Create an Encoder object based on the GUID
			myEncoder = System.Drawing.Imaging.Encoder.Quality;

			// Create an EncoderParameters object.
			myEncoderParameters = new EncoderParameters(1);

			// The quality is passed as a long.
			myEncoderParameter = new EncoderParameter(myEncoder, (long)this._quality);
			myEncoderParameters.Param[0] = myEncoderParameter;

			System.IO.MemoryStream m = new System.IO.MemoryStream();
			image.Save(m, myImageCodecInfo, myEncoderParameters);
			m.Flush();
			
			// GetBuffer can be longer than the data, so only m.Length bytes are written.
			stream.WriteUnchecked(m.GetBuffer(), (int)m.Length);
		}

        /// <summary>
		/// Checks if the compressors are equal. Their qualities are checked.
		/// </summary>
		/// <param name="compressor"></param>
		/// <returns>True when compressors are equal, false otherwise</returns>
		public override bool Equals(ImageCompressor compressor)
        {
			// Equal when both are JPEG compressors with the same quality.
			if(compressor != null && compressor is JPEGImageCompressor) 
			{
				JPEGImageCompressor jpeg = (JPEGImageCompressor)compressor;

				if(_quality == jpeg.Quality)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

	}
}
