/*
 * Defines the image unit that sits in a line beside words and separators, plus a growable list of
 * such units. Image is a Unit tagged UnitType.Image. It carries a System.Drawing image with an
 * alignment, an optional hyperlink and an optional compressor; alignment starts as Bottom and the
 * other three as null. ImageCollection keeps Image references in an array that doubles or grows by
 * a fixed step, shifting items right to insert and left to remove. During line composition in
 * Flow, images are gathered in such a collection and passed to Utils.AdjustLine instead of raising
 * the line height and ascent directly.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Layout.Text.Blocks
{
	public class Image : Unit
	{
		private Xceed.Pdf.Layout.Hyperlink _hyperlink;
		private System.Drawing.Image _internalImage;
		private ImageAlignment _alignment;
		private Xceed.Pdf.Utils.ImageCompressor _compressor;

		public Image()
		{
			// Line composition tests this type tag to send the unit into its image list.
			_type = Xceed.Pdf.Layout.Text.Blocks.UnitType.Image;
			_hyperlink = null;
			_internalImage = null;
			_alignment = ImageAlignment.Bottom;
			_compressor = null;
		}

		public Xceed.Pdf.Layout.Hyperlink Hyperlink
		{
			get{ return _hyperlink; }
			set{ _hyperlink = value; }
		}

		public System.Drawing.Image InternalImage
		{
			get{ return _internalImage; }
			set{ _internalImage = value; }
		}

		public ImageAlignment Alignment
		{
			get{ return _alignment; }
			set{ _alignment = value; }
		}

		public Xceed.Pdf.Utils.ImageCompressor Compressor
		{
			get{ return _compressor; }
			set{ _compressor = value; }
		}
	}

	public class ImageCollection
	{
		private Image[] _buffer;
		private Int32 _size;
		private Int32 _capacity;
		private Int32 _growCapacity;

		public ImageCollection() : this( 5 )
		{
		}

		public ImageCollection( Int32 capacity )
		{
			_capacity = capacity;
			_growCapacity = 0;
			_buffer = new Image[capacity];
			_size = 0;
		}

		public Image[]		Buffer
		{
			get{ return _buffer; }
		}

		public Int32		Size
		{
			get{ return _size; }
		}

		public Int32		GrowCapacity
		{
			get{ return _growCapacity; }
			set{ _growCapacity = value; }
		}

		public Image		this[Int32 index]
		{
			get{ return _buffer[index]; }
			set{ _buffer[index] = value; }
		}

		/// <summary>
		/// With GrowCapacity zero the capacity doubles, e.g. 5 becomes 10, then 20. A starting
		/// capacity of zero grows to one first.
		/// </summary>
		private void Grow()
		{
			if( _growCapacity == 0 )
			{
				_capacity += ( _capacity > 0 ) ? _capacity : 1;
			}
			else
			{
				// A nonzero GrowCapacity adds that many slots each time, so 5 with a step of 3
				// becomes 8, then 11.
				_capacity += _growCapacity;
			}

			Image[] newBuffer = new Image[_capacity];

			// Only the first Size slots are copied; the rest of the new array stays null.
			for( Int32 index = 0 ; index < _size ; index++ )
			{
				newBuffer[index] = _buffer[index];
			}

			_buffer = newBuffer;
		}

		private void ShiftRight( Int32 index, Int32 shift )
		{
			Int32 off = 0;

			while( ( _size - off ) > index )
			{
				off++;

				// Copies back to front. With size 3, index 0 and shift 1 it fills slot 3 from 2,
				// slot 2 from 1 and slot 1 from 0, leaving slot 0 null for the new item.
				_buffer[_size+shift-off] = _buffer[_size-off];
				_buffer[_size-off] = null;
			}

			_size += shift;
		}

		private void ShiftLeft( Int32 index, Int32 shift )
		{
			Int32 index1 = index - shift;
			Int32 index2 = index;

			Int32 index3 = index1;
			Int32 removed = 0;

			while( index3 < _size )
			{
				if( ( index1 >= 0 )
					&& ( index1 < _size )
					&& ( index2 >= 0 )
					&& ( index2 < _size ) )
				{
					_buffer[index1] = _buffer[index2];

					removed++;
				}

				index1++;
				index2++;
				index3++;
			}

			// For Remove(index, count) the size becomes index plus the number of items moved. With
			// size 6 and Remove(1, 2), slots 1 to 3 take items 3 to 5 and the size becomes 4.
			_size = ( index - shift ) + removed;

			if( _size < 0 )
			{
				_size = 0;
			}
		}

		public Int32 Add( Image value )
		{
			if( _size >= _capacity )
			{
				Grow();
			}

			_buffer[_size] = value;
			_size++;

			return ( _size - 1 );
		}

		public void Add( Image[] buffer )
		{
			Add( buffer, 0, buffer.Length );
		}

		public void Add( Image[] buffer, Int32 size )
		{
			Add( buffer, 0, size );
		}

		public void Add( Image[] buffer, Int32 offset, Int32 size )
		{
			Int32 count = buffer.Length;
			Int32 copied = offset;

			if( count > ( offset + size ) )
			{
				count = offset + size;
			}

			while( ( _size + count - copied ) > _capacity )
			{
				Grow();
			}

			for( ; copied < count ; copied++ )
			{
				_buffer[_size] = buffer[copied];
				_size++;
			}
		}

		public void Insert( Image value, Int32 index )
		{
			// An index at or past the end turns the insert into an append, so no shifting is
			// needed.
			if( index >= _size )
			{
				Add( value );

				return ;
			}

			if( _size >= _capacity )
			{
				Grow();
			}

			ShiftRight( index, 1 );

			_buffer[index] = value;
		}

		public void Insert( Image[] buffer, Int32 index )
		{
			Insert( buffer, 0, buffer.Length, index );
		}

		public void Insert( Image[] buffer, Int32 size, Int32 index )
		{
			Insert( buffer, 0, size, index );
		}

		public void Insert( Image[] buffer, Int32 offset, Int32 size, Int32 index )
		{
			if( index >= _size )
			{
				Add( buffer, offset, size );

				return ;
			}

			Int32 count = buffer.Length;
			Int32 inserted = offset;

			if( count > ( offset + size ) )
			{
				count = offset + size;
			}

			while( ( _size + count - inserted ) > _capacity )
			{
				Grow();
			}

			ShiftRight( index, count - inserted );

			for( ; inserted < count ; inserted++ )
			{
				_buffer[index] = buffer[inserted];
				index++;
			}
		}

		public void Remove( Int32 index )
		{
			ShiftLeft( index + 1, 1 );
		}

		public void Remove( Int32 index, Int32 count )
		{
			ShiftLeft( index + count, count );
		}

		public void Clear()
		{
			for( Int32 index = 0 ; index < _size ; index++ )
			{
				_buffer[index] = null;
			}
			_size = 0;
		}
	}
}
