using System;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Utils.IO
{
 	/// <summary>
	/// Provides a writer for writing chars to a stream.
	/// </summary>
	public class CharWriter
	{
        private OutputStream _stream;
		private Defs.ByteOrder _order;

		#region Constructors

        /// <summary>
        /// Creates a new instance of CharWriter.
        /// </summary>
		public CharWriter() : this(null)
		{
		}
  
        /// <summary>
        /// Creates a new instance of CharWriter.
        /// </summary>
        /// <param name="stream">Stream to which the characters will be written</param>
		public CharWriter(OutputStream stream)
		{
            _stream = stream;
			_order = Defs.ByteOrder.HighFirst;
		}

		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets the stream to which the characters will be written.
        /// </summary>
        public OutputStream Stream
        {
            get
            {
                return _stream;
            }
            set
            {
                _stream = value;
            }
        }

        /// <summary>
		/// Gets or sets the order of bytes when writing chars.
		/// </summary>
		public Defs.ByteOrder Order
		{
			get
			{
				return _order;
			}
			set
			{
				_order = value;
			}
		}

		#endregion

		#region Methods

        /// <summary>
        /// Writes a char to the stream.
        /// </summary>
        /// <param name="ch">Char to write</param>
        public void Write(char ch) 
        {
            // Splits the char into bytes, so 0x00E9 gives high 0x00 and low 0xE9.
            byte high = (byte)(((uint)ch & 0xFF00) >> 8);
            byte low = (byte)(((uint)ch & 0x00FF) >> 0);

			// Single-byte orders drop the other half, and an unknown order writes nothing.
			switch(_order)
			{
				default:
					break;

				case Defs.ByteOrder.HighOnly:
					_stream.Write(high);
					break;

				case Defs.ByteOrder.LowOnly:
					_stream.Write(low);
					break;

				// HighFirst is big-endian, two bytes per char, which matches the CharReader
				// default.
				case Defs.ByteOrder.HighFirst:
					_stream.Write(high);
					_stream.Write(low);
					break;

				case Defs.ByteOrder.LowFirst:
					_stream.Write(low);
					_stream.Write(high);                
					break;
			}
		}

        #endregion
   
	}
}
