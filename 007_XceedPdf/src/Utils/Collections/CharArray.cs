/*
 * Holds chars in a growable array with a separate count: Add and Insert grow the buffer as needed,
 * and Remove closes gaps through ShiftLeft. Buffer and the indexer reach the backing array
 * directly, so slots past Size can hold leftover chars. Sort orders the first Size chars by their
 * code values.
 */
using System;

namespace Xceed.Pdf.Utils.Collections {
public class CharArray {
  //constructors
  public CharArray(): this(10) {
  }

  public CharArray(int capacity) {
    this._capacity = capacity;
    this._growCapacity = 0;
    this._buffer = new char[capacity];
    this._size = 0;
  }

  //methods
  public int Size {
    get {
      return this._size;
    }
  }

  public int GrowCapacity {
    get {
      return this._growCapacity;
    }
    set {
      this._growCapacity = value;
    }
  }

  private void Grow() {
    char[] buffer;

    // A GrowCapacity of 0 doubles the capacity; a capacity of 0 grows to 1.
    if (this._growCapacity == 0) {
      this._capacity += Math.Max(this._capacity, 1);
    }
    else {
      this._capacity += this._growCapacity;
    }

    buffer = new char[this._capacity];
    for (int index = 0; index < this._size; index += 1) {
      buffer[index] = this._buffer[index];
    }

    this._buffer = buffer;
  }

  /// <summary>
  /// Moves the chars from index to the end up by shift slots, last one first, zeroes the vacated
  /// slots and raises Size; callers grow the buffer beforehand.
  /// </summary>
  private void ShiftRight(int index, int shift) {
    int fromIndex = 0;

    while ((this._size - fromIndex) > index) {
      fromIndex++;
      this._buffer[this._size + shift - fromIndex] = this._buffer[this._size - fromIndex];
      this._buffer[this._size - fromIndex] = '\0';
    }

    this._size += shift;
  }

  /// <summary>
  /// Copies the chars from index onward down to index - shift and sets Size to the new end.
  /// Example: "abcde" with Remove(1, 2) calls ShiftLeft(3, 2), which copies d and e into slots 1
  /// and 2 and sets Size to 3 - 2 + 2 = 3, giving "ade".
  /// </summary>
  private void ShiftLeft(int index, int shift) {
    int destIndex = index - shift;
    int srcIndex  = index;
    int destIndexMax = destIndex;
    int removeCount = 0;

    for (; destIndexMax < this._size; destIndexMax++) {
      if ( destIndex >= 0 && 
           destIndex < this._size && 
           srcIndex >= 0 && 
           srcIndex < this._size ) {
        
        this._buffer[destIndex] = this._buffer[srcIndex];
        removeCount++;
      }
      
      destIndex++;
      srcIndex++;
    }

    this._size = index - shift + removeCount;
    if (this._size < 0) {
      this._size = 0;
    }
  }

  public int Add(char value) {
    if (this._size >= this._capacity) {
      this.Grow();
    }

    this._buffer[this._size] = value;
    this._size += 1;
    return (this._size - 1);
  }

  public void Add(char[] buffer) {
    Add(buffer, 0, buffer.Length);
  }

  public void Add(char[] buffer, int size) {
    Add(buffer, 0, size);
  }

  /// <summary>
  /// Copies buffer[offset] through buffer[offset+size-1], clipped to the end of buffer, growing as
  /// many times as needed first. Example: Size 8 and capacity 10, adding 5 chars needs 13, so one
  /// doubling to 20 happens.
  /// </summary>
  public void Add(char[] buffer, int offset, int size) {
    int first = offset;
    int last = buffer.Length;

    if (last > offset + size) {
      last = offset + size;
    }

    while (this._size + last - first > this._capacity) {
      this.Grow();
    }

    for (; first < last; first++) {
      this._buffer[this._size] = buffer[first];
      this._size += 1;
    }
  }

  /// <summary>
  /// An index at or past Size appends; a single Grow is enough for one char.
  /// </summary>
  public void Insert(char value, int index) {
    if (index >= this._size) {
      this.Add(value);
      return;
    }

    if (this._size >= this._capacity) {
      this.Grow();
    }

    this.ShiftRight(index, 1);
    this._buffer[index] = value;
  }

  public void Insert(char[] buffer, int index) {
    Insert(buffer, 0, buffer.Length, index);
  }

  public void Insert(char[] buffer, int size, int index) {
    Insert(buffer, 0, size, index);
  }

  /// <summary>
  /// Opens a gap as long as the clipped range at index, then copies the chars into it in order.
  /// Example: "abc" with "XY" inserted at 1 gives "aXYbc".
  /// </summary>
  public void Insert(char[] buffer, int offset, int size, int index) {
    if (index >= this._size) {
      this.Add(buffer, offset, size);
      return;
    }

    int first = offset;
    int last = buffer.Length;

    if (last > offset + size) {
      last = offset + size;
    }

    while (this._size + last - first > this._capacity) {
      this.Grow();
    }

    this.ShiftRight(index, last - first);
    for (; first < last; first++) {
      this._buffer[index] = buffer[first];
      index += 1;
    }
  }

  public void Remove(int index) {
    this.ShiftLeft(index+1, 1);
  }

  public void Remove(int index, int count) {
    this.ShiftLeft(index+count, count);
  }

  /// <summary>
  /// Keeps the buffer and its contents; only the count drops to 0.
  /// </summary>
  public void Clear() {
    this._size = 0;
  }

  /// <summary>
  /// A bubble sort in which swaped is true when a full pass made no swap, and that ends the loop.
  /// Example: "cab" becomes "abc" in the first pass, and a second pass without swaps stops it.
  /// </summary>
  public void Sort() {
    if (this._size < 2) {
      return;
    }

    bool swaped = false;
    char current;
    char next;

    while (!swaped) {
      swaped = true;

      for (int index = 0, stop = this._size - 1; index < stop; index += 1) {
        current = this._buffer[index];
        next = this._buffer[index + 1];

        if (current > next) {
          this._buffer[index]     = next;
          this._buffer[index + 1] = current;
          swaped = false;
        }
      }
    }
  }

  public char[] Buffer {
    get {
      return this._buffer;
    }
  }

  public char this[int index] {
    get {
      return this._buffer[index];
    }
    set {
      this._buffer[index] = value;
    }
  }

  //private
  private char[] _buffer;
  private int _size;
  private int _capacity;
  private int _growCapacity;
}
}
