/*
 * Stores byte blocks in a scratch file: each Write appends the block at the file's current end and
 * returns a Marker holding that start offset and the block length, and Read seeks to a marker's
 * offset and returns that many bytes. The constructor creates the file with read/write access,
 * replacing any existing file of that name. Clear closes the stream and deletes the file, so Write
 * and Read calls after Clear would hit a closed stream.
 */
using Xceed.Pdf.Utils;

namespace Xceed.Pdf.Utils.IO
{
	/// <summary>
	/// Summary description for FileBuffer.
	/// </summary>
	public class FileBuffer
	{
		private string _fileName;
		private System.IO.FileStream _stream;

		#region Constructors

		public FileBuffer(string fileName)
		{
			_fileName = fileName;
			_stream = new System.IO.FileStream(_fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets name of the file in which buffer is indexed.
		/// </summary>
		public string FileName
		{
			get
			{
				return _fileName;
			}
		}

		#endregion

		#region Methods

		public Marker Write(byte[] buffer)
		{
			return Write(buffer, 0, buffer.Length);
		}

		public Marker Write(byte[] buffer, int size)
		{
			return Write(buffer, 0, size);
		}


		public Marker Write(byte[] buffer, int offset, int size)
		{
			// add to buffer's end
			_stream.Position = _stream.Length;
			// The offset is read after seeking to the end, so a 10-byte block written to a 30-byte
			// file gets Marker(30, 10).
			Marker marker = new Marker((int)_stream.Position, size);

			// write
			_stream.Write(buffer, offset, size);

			return marker;
		}

    
		public byte[] Read(Marker marker)
		{
			byte[] buffer = new byte[marker.Size];
			
			// read
			_stream.Position = marker.Position;
			_stream.Read(buffer, 0, marker.Size);

			return buffer;
		}

		public void Clear()
		{
			_stream.Close();
			System.IO.File.Delete(_fileName);
		}

		#endregion

		#region Internal Classes

		/// <summary>
		/// A marker is only meaningful for the FileBuffer that produced it.
		/// </summary>
		public class Marker
		{
			private int _position;
			private int _size;
			
			#region Constructors
			
			public Marker() : this(0, 0)
			{
			}
			
			public Marker(int position, int size)
			{
				_position = position;
				_size = size;
			}
			
			#endregion
			
			#region Properties
			
			public int Position
			{
				get
				{
					return _position;
				}
				set
				{
					_position = value;
				}
			}
			
			public int Size
			{
				get
				{
					return _size;
				}
				set
				{
					_size = value;
				}
			}
			
			#endregion
		}
		
		#endregion
	}
}
