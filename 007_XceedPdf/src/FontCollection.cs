/*
 * A growable array of Font objects with the live items in Buffer[0..Size). It grows by doubling or
 * by GrowCapacity before Add or Insert writes. Insert shifts the tail right to open a gap, and
 * Remove shifts it left over the removed range. Buffer exposes the backing array itself, and the
 * indexer does not check its index against Size.
 */
using System;

namespace Xceed.Pdf
{
   public class FontCollection
   {
      // Constructors
      public
         FontCollection() :
      this(10)
      {
      }

      public
         FontCollection(int capacity)
      {
         // A capacity of 0 is accepted; the first Grow raises it to 1.
         _capacity    = capacity;
         _growCapacity = 0;
         _buffer      = new Font[capacity];
         _size        = 0;
      }

      // Public properties

      public Font[] Buffer
      {
         get
         {
            return _buffer;
         }
      }

      public int Size
      {
         get
         {
            return _size;
         }
      }

      public int GrowCapacity
      {
         get
         {
            return _growCapacity;
         }
         set
         {
            _growCapacity = value;
         }
      }

      public Font this[int index]
      {
         get
         {
            return _buffer[index];
         }
         set
         {
            _buffer[index] = value;
         }
      }

      // Public methods

      private void
         Grow()
      {
         // With GrowCapacity 0 the capacity doubles, so 10 becomes 20 and 0 becomes 1. Otherwise
         // it rises by GrowCapacity.
         if (_growCapacity == 0)
            _capacity += (_capacity > 0) ? _capacity : 1;
         else
            _capacity += _growCapacity;
         Font[] newBuffer = new Font[_capacity];
         for (int i = 0; i < _size; i++)
            newBuffer[i] = _buffer[i];
         _buffer = newBuffer;
      }

      private void
         ShiftRight(int index, int shift)
      {
         int i = 0;
         // Works from the end backwards so no item is overwritten before being copied. With size
         // 3, index 0 and shift 1, items 2, 1 and 0 move to 3, 2 and 1. The room for Size + shift
         // must already exist.
         while (_size - i > index)
         {
            i++;
            _buffer[_size + shift - i] = _buffer[_size - i];
            _buffer[_size - i] = null;
         }
         _size += shift;
      }

      private void
         ShiftLeft(int index, int shift)
      {
         // Moves the items from index onward down by shift. Remove(0) on 3 items calls this with
         // index 1 and shift 1, so slots 1 and 2 move to 0 and 1 and the size becomes 1 - 1 + 2 =
         // 2.
         int destination = index - shift;
         int source = index;
         int i = destination;
         int j = 0;
         for (; i < _size; i++)
         {
            if ((destination >= 0) && (destination < _size) &&
               (source >= 0) && (source < _size))
            {
               _buffer[destination] = _buffer[source];
               j++;
            }
            destination++;
            source++;
         }
         _size = index - shift + j;
         if (_size < 0)
            _size = 0;
      }

      public int
         Add(Font value)
      {
         if (_size >= _capacity)
            Grow();
         _buffer[_size] = value;
         _size++;
         // Returns the index the font was stored at.
         return _size - 1;
      }

      public void
         Add(Font[] buffer)
      {
         Add(buffer, 0, buffer.Length);
      }

      public void
         Add(Font[] buffer, int size)
      {
         Add(buffer, 0, size);
      }

      public void
         Add(Font[] buffer, int offset,
         int size)
      {
         int i = offset;
         int end = buffer.Length;
         // Grows until the items from offset up to offset + size, limited by the source array's
         // length, fit after the current ones.
         while ((_size + (((offset + size) < end) ? (offset + size) : end) - i) > _capacity)
            Grow();
         if ((offset + size) < end)
            end = offset + size;
         for (; i < end; i++)
         {
            _buffer[_size] = buffer[i];
            _size++;
         }
      }

      public void
         Insert(Font value, int index)
      {
         // An index at or past Size appends, so the font ends up at Size.
         if (index >= _size)
         {
            Add(value);
            return;
         }
         if (_size >= _capacity)
            Grow();
         ShiftRight(index, 1);
         _buffer[index] = value;
      }

      public void
         Insert(Font[] buffer, int index)
      {
         Insert(buffer, 0, buffer.Length, index);
      }

      public void
         Insert(Font[] buffer, int size, int index)
      {
         Insert(buffer, 0, size, index);
      }

      public void
         Insert(Font[] buffer, int offset,
         int size, int index)
      {
         if (index >= _size)
         {
            Add(buffer, offset, size);
            return;
         }
         int i = offset;
         int end = buffer.Length;
         while ((_size + (((offset + size) < end) ? (offset + size) : end) - i) > _capacity)
            Grow();
         if ((offset + size) < end)
            end = offset + size;
         // Opens a gap as wide as the number of items to copy, then fills it in order from index.
         ShiftRight(index, end - i);
         for (; i < end; i++)
         {
            _buffer[index] = buffer[i];
            index++;
         }
      }

      public void
         Remove(int index)
      {
         ShiftLeft(index + 1, 1);
      }

      public void
         Remove(int index, int count)
      {
         // Remove(1, 2) on 5 items moves slots 3 and 4 to 1 and 2 and leaves a size of 3.
         ShiftLeft(index + count, count);
      }

      public void
         Clear()
      {
         // Nulls the live slots so removed fonts are released; the capacity stays as it is.
         for (int i = 0; i < _size; i++)
            _buffer[i] = null;
         _size = 0;
      }

      // Private members

      private Font[] _buffer;
      private int _size;
      private int _capacity;
      private int _growCapacity;
   }
}
