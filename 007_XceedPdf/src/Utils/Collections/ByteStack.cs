/*
 * Keeps bytes in a growable array used as a stack: Push writes at Size, while Pop and Peek read
 * the top and return 0 when the stack is empty. The indexer and Buffer reach the array directly,
 * with index 0 at the bottom.
 */
using System;

namespace Xceed.Pdf.Utils.Collections {
public class ByteStack {
  //constructors
  public ByteStack(): this(10) {
  }

  public ByteStack(int capacity) {
    this._capacity = capacity;
    this._growCapacity = 0;
    this._buffer = new byte[capacity];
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

  /// <summary>
  /// With GrowCapacity 0 the capacity doubles (10 to 20, or 0 to 1); otherwise it grows by
  /// GrowCapacity (10 to 14 for a GrowCapacity of 4).
  /// </summary>
  private void Grow() {
    byte[] buffer;

    if (this._growCapacity == 0) {
      this._capacity += Math.Max(this._capacity, 1);
    }
    else {
      this._capacity += this._growCapacity;
    }

    buffer = new byte[this._capacity];
    for (int index = 0; index < this._size; index += 1) {
      buffer[index] = this._buffer[index];
    }

    this._buffer = buffer;
  }

  public int Push(byte value) {
    if (this._size >= this._capacity) {
      this.Grow();
    }

    this._buffer[this._size] = value;
    this._size += 1;
    return (this._size - 1);
  }

  public byte Pop() {
    if (this._size > 0) {
      this._size -= 1;
      return this._buffer[this._size];
    }
    else {
      return 0;
    }
  }

  public byte Peek() {
    if (this._size > 0) {
      return this._buffer[this._size - 1];
    }
    else {
      return 0;
    }
  }

  /// <summary>
  /// Only the count is reset; the old bytes stay in the buffer.
  /// </summary>
  public void Clear() {
    this._size = 0;
  }

  public byte[] Buffer {
    get {
      return this._buffer;
    }
  }

  public byte this[int index] {
    get {
      return this._buffer[index];
    }
    set {
      this._buffer[index] = value;
    }
  }

  //private
  private byte[] _buffer;
  private int _size;
  private int _capacity;
  private int _growCapacity;
}
}
