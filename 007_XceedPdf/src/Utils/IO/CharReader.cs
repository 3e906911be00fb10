using System;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Collections;
using Xceed.Pdf.Utils.Misc;

namespace Xceed.Pdf.Utils.IO
{
	/// <summary>
	/// Provides a reader for reading chars from a stream.
	/// </summary>
	public class CharReader
	{
        private InputStream _stream;
		private Defs.ByteOrder _order;

        private CharList _buffer;
        private int _bufferCapacity;
        private int _bufferPos;
    
		#region Constructors

        /// <summary>
        /// Creates a new instance of CharReader.
        /// </summary>
		public CharReader() : this(null)
		{
		}

        /// <summary>
        /// Creates a new instance of CharReader.
        /// </summary>
        /// <param name="stream">Stream from which the characters are read</param>
		public CharReader(InputStream stream)
		{
            _stream = stream;
			_order = Defs.ByteOrder.HighFirst;

            _buffer = new CharList();
            // Keeps up to 25 chars so that Unread can step back over them.
            _bufferCapacity = 25;
            _bufferPos = 0;
		}

		#endregion

		#region Properties

        /// <summary>
        /// Gets or sets the stream from which the characters are read.
        /// </summary>
        public InputStream Stream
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
		/// Gets or sets the order of bytes when reading chars.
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

        /// <summary>
        /// Gets or sets the number of chars to be remembered while reading a stream.
        /// </summary>
        public int BufferCapacity 
        {
            get
            {
                return _bufferCapacity;
            }
            set
            {
                // When the capacity shrinks below the chars held, the oldest ones are dropped and
                // the read position moves back by the same count, never below zero.
                _bufferCapacity = value;
              
                int bufferSize = _buffer.Size;
                if(bufferSize > _bufferCapacity)
                {
                    int back = 0;
                    int shift = bufferSize - _bufferCapacity;

                    _bufferPos -= shift;
                    if(_bufferPos < 0)
                    {
                        _bufferPos = 0;
                    }

                    while(back < shift)
                    {
                        _buffer.Remove(0);
                        back++;
                    }
                }
            }
        }

        #endregion

		#region Methods

		/// <summary>
		/// Reads a char from the stream.
		/// </summary>
		/// <returns>Char read</returns>
		public char Read()
		{
			char ch = (char)0;

            // Chars that were unread are replayed from the history before any new bytes are taken
            // from the stream.
            if(_bufferPos < _buffer.Size)
            {
                ch = _buffer[_bufferPos]; 
                _bufferPos++;
            }
            else
            {
                byte high = 0;
                byte low = 0;

                // An unknown order reads no bytes and yields char 0.
                switch(_order)
                {
                    default:
                        break;

                    case Defs.ByteOrder.HighOnly:
                        high = _stream.Read();
                        break;

                    case Defs.ByteOrder.LowOnly:
                        low = _stream.Read();
                        break;

                    case Defs.ByteOrder.HighFirst:
                        high = _stream.Read();
                        low = _stream.Read();
                        break;

                    case Defs.ByteOrder.LowFirst:
                        low = _stream.Read();
                        high = _stream.Read();
                        break;
                }

                // Single-byte orders leave the other half zero, so LowOnly byte 0x41 gives 'A' and
                // HighOnly byte 0x41 gives 0x4100.
                ch = (char)((high << 8) | low);

                // remember the read char
                if(_bufferPos < _bufferCapacity)
                {
                    _buffer.Add(ch);
                    _bufferPos++;
                }
                else
                {
                    _buffer.Remove(0);
                    _buffer.Add(ch);
                }
            }

			return ch;
		}

        /// <summary>
        /// Unreads last char.
        /// </summary>
        public void Unread()
        {
            // Unread clamps at zero, so calling it more often than the chars held is a no-op.
            _bufferPos--;
            if(_bufferPos < 0)
            {
                _bufferPos = 0;
            }
        }

        /// <summary>
        /// Checks if there is something more to read in the stream.
        /// </summary>
        /// <returns>True if stream can read more, false otherwise</returns>
        public bool More()
        {
            // True while the stream has bytes or replayable chars remain in the history.
            if(!_stream.AtEnd || _bufferPos < _buffer.Size)
            {
                return true;
            }

            return false;
        }

		#endregion
   
	}
}
