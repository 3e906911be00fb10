/*
 * Maps int keys to byte values using a fixed number of buckets set at construction, each bucket
 * holding a chain of DataItem nodes linked through Next. A key lands in bucket key % capacity. A
 * bucket's first node, once created, stays in the array and is marked empty by a Key of -1, so
 * Add, Remove and Clear reuse it instead of allocating. Keys and Values walk the buckets in the
 * same order, so their lists line up entry for entry.
 */
using System;

namespace Xceed.Pdf.Utils.Collections {
public class ByteHash {
  //constructors
  public ByteHash(): this(10) {
  }

  public ByteHash(int capacity) {
    this._capacity = capacity;
    this._buffer = new DataItem[capacity];
    this._size = 0;
  }

  //methods
  public int Size {
    get {
      return this._size;
    }
  }

  /// <summary>
  /// Returns 0 both for a missing key and for a stored 0; callers that must tell these apart use
  /// Contains.
  /// </summary>
  public byte Value(int key) {
    DataItem item;
    int index;

    index = key%this._capacity;
    item = this._buffer[index];

    if (item == null) {
      return 0;
    }

    // A head with Key -1 is an emptied bucket whose Next is always null, so there is no chain to
    // walk.
    if (item.Key >= 0) {
      for (; item != null; item = item.Next) {
        if (key == item.Key) {
          return item.Value;
        }
      }
    }

    return 0;
  }

  public void Add(int key, byte value) {
    DataItem item, itemPrevious = null;
    bool found = false;
    int index;

    index = key%this._capacity;
    item = this._buffer[index];

    // The first Add to a bucket allocates a head with Key -1, which the code below then fills in.
    if (item == null) {
      item = new DataItem();
      this._buffer[index] = item;
    }

    // Walks the chain while keeping the previous node, so a new key can be linked after the last
    // one. An existing key only has its value overwritten and Size is unchanged.
    if (item.Key >= 0) {
      while (!found && item != null) {
        if (key == item.Key) {
          found = true;
        }
        else {
          itemPrevious = item;
          item = item.Next;
        }
      }

      if (found) {
        item.Value = value;
      }
      else {
        item = new DataItem(key, value);
        itemPrevious.Next = item;
        this._size += 1;
      }

      return;
    }

    item.Key = key;
    item.Value = value;
    this._size += 1;
  }

  public void Remove(int key) {
    DataItem item, itemPrevious = null;
    bool found = false;
    int index;

    index = key%this._capacity;
    item = this._buffer[index];

    if (item == null) {
      return;
    }

    if (item.Key >= 0) {
      while (!found && item != null) {
        if (key == item.Key) {
          found = true;
        }
        else {
          itemPrevious = item;
          item = item.Next;
        }
      }

      if (found) {
        // A later node is simply unlinked. The head cannot be unlinked because the bucket array
        // holds it, so its successor's key, value and link are copied into it, or it is reset to
        // the empty marker when it was alone. Example: with capacity 10, bucket 3 holds 3 then 13;
        // removing 3 copies 13 into the head, leaving one node.
        if (item != this._buffer[index]) {
          itemPrevious.Next = item.Next;
        }
        else {
          item = this._buffer[index].Next;
          if (item != null) {
            this._buffer[index].Key   = item.Key;
            this._buffer[index].Value = item.Value;
            this._buffer[index].Next  = item.Next;
          }
          else {
            this._buffer[index].Key   = -1;
            this._buffer[index].Value = 0;
            this._buffer[index].Next  = null;
          }
        }

        this._size -= 1;
      }
    }
  }

  /// <summary>
  /// Keeps every bucket head allocated and only marks it empty, dropping its chain.
  /// </summary>
  public void Clear() {
    for (int index = 0; index < this._capacity; index++) {
      DataItem item = this._buffer[index];
      if (item != null) {
        item.Key = -1;
        item.Value = 0;
        item.Next = null;
      }
    }

    this._size = 0;
  }

  public bool Contains(int key) {
    DataItem item;
    int index;

    index = key%this._capacity;
    item = this._buffer[index];

    if (item == null) {
      return false;
    }

    if (item.Key >= 0) {
      for (; item != null; item = item.Next) {
        if (key == item.Key) {
          return true;
        }
      }
    }

    return false;
  }

  public IntArray Keys() {
    IntArray keys = new IntArray(this._size + 10);

    for (int index = 0; index < this._capacity; index++) {
      DataItem item = this._buffer[index];
      if (item != null && item.Key >= 0) {
        keys.Add(item.Key);
        item = item.Next;

        for (; item != null; item = item.Next) {
          keys.Add(item.Key);
        }
      }
    }

    return keys;
  }

  public ByteArray Values() {
    ByteArray values = new ByteArray(this._size + 10);

    for (int index = 0; index < this._capacity; index++) {
      DataItem item = this._buffer[index];
      if (item != null && item.Key >= 0) {
        values.Add(item.Value);
        item = item.Next;

        for (; item != null; item = item.Next) {
          values.Add(item.Value);
        }
      }
    }

    return values;
  }

  /// <summary>
  /// Returns the bucket array itself, including empty heads whose Key is -1.
  /// </summary>
  public DataItem[] Buffer {
    get {
      return this._buffer;
    }
  }

  //I nner  c l a s s
  public class DataItem {
    // constructors
    public DataItem() : this(-1, (byte)0) {
    }

    public DataItem(int key, byte value) {
      this._key = key;
      this._value = value;
      this._next = null;
    }

    // methods
    public int Key {
      get {
        return this._key;
      }

      set {
        this._key = value;
      }
    }

    public byte Value {
      get {
        return this._value;
      }

      set {
        this._value = value;
      }
    }

    public DataItem Next {
      get {
        return this._next;
      }

      set {
        this._next = value;
      }
    }

    //private
    private int _key;
    private byte _value;
    private DataItem _next;
  }

  //private
  private DataItem[] _buffer;
  private int _size;
  private int _capacity;
}
}
