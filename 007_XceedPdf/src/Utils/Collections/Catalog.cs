/*
 * Keeps key/value pairs as KeyValue entries in an Array, ordered by the IComparator in Comparator
 * so that lookups can binary-search. Insert puts each pair at the position SeekIndex picks, which
 * keeps the order. Add only appends and leaves ordering to the caller. Key lookups need Comparator
 * set and the entries sorted, and a Compare result of 2 ends any search as not found.
 */
using System;

namespace Xceed.Pdf.Utils.Collections {
public class Catalog {
  //construction
  public Catalog() : this (10) {
  }

  public Catalog(int capacity) {
    this._buffer = new Array(capacity);
    this._comparator = null;
    this._keepUnique = false;
  }

  //methods
  public Array Buffer {
    get {
      return this._buffer;
    }
  }

  public int Size {
    get {
      return this._buffer.Size;
    }
  }

  public IComparator Comparator {
    get {
      return this._comparator;
    }
    
    set {
      this._comparator = value;
    }
  }
  
  public bool KeepUnique {
    get {
      return this._keepUnique;
    }

    set {
      this._keepUnique = value;
    }
  }
  
  public KeyValue this[int index] {
    get {
      return (KeyValue)this._buffer[index];
    }
    set {
      this._buffer[index] = value;
    }
  }

  public object Key(int index) {
    return ((KeyValue)this._buffer[index]).Key;
  }

  public object Value(int index) {
    return ((KeyValue)this._buffer[index]).Value;
  }

  /// <summary>
  /// Returns null both when the key is missing and when its stored value is null.
  /// </summary>
  public object Value(object key) {
    int index = FindIndex(key);

    if (index >= 0) {
      return ((KeyValue)this._buffer[index]).Value;
    }

    return null;
  }

  public int Add(object key, object value) {
    KeyValue item = new KeyValue(key, value);
    this._buffer.Add(item);
    return (this._buffer.Size - 1);
  }
  
  /// <summary>
  /// With KeepUnique, a key already present has its entry replaced; otherwise the new pair is
  /// inserted at the position found. Returns that position, or -1 when the comparator answered 2
  /// and nothing was stored.
  /// </summary>
  public int Insert(object key, object value) {
    KeyValue item = new KeyValue(key, value);
    bool matchFound = false;
    int index;

    index = this.SeekIndex(key, out matchFound);

    if (index >= 0) {
      if (this._keepUnique) {
        if (matchFound) {
          this._buffer[index] = item;
        }
        else {
          this._buffer.Insert(item, index);
        }
      } else {
        this._buffer.Insert(item, index);
      }
    }

    return index;
  }

  /// <summary>
  /// Because Key and Value are nulled before removal, a KeyValue still held elsewhere, for instance
  /// one taken from the indexer, reads as empty afterwards.
  /// </summary>
  public void Remove(int index) {
    KeyValue item = (KeyValue)this._buffer[index];

    // manually clear management
    item.Key = null;
    item.Value = null;

    this._buffer.Remove(index);
  }

  public void Remove(object key) {
    int index = this.FindIndex(key);
    KeyValue item;

    if (index >= 0) {
      item = (KeyValue)this._buffer[index];

      // manually clear management
      item.Key = null;
      item.Value = null;

      this._buffer.Remove(index);
    }
  }

  public void Clear() {
    int size = this._buffer.Size;
    KeyValue item;

    for (int index = 0; index < size; index++) {
      item = (KeyValue)this._buffer[index];

      // manually clear management
      item.Key = null;
      item.Value = null;
    }

    this._buffer.Clear();
  }

  public bool Contains(object key) {
    int index = FindIndex(key);

    if (index >= 0) {
      return true;
    }

    return false;
  }

  /// <summary>
  /// A plain binary search that returns the index of an entry comparing equal, or -1. Example: with
  /// keys 10, 20, 30 and key 25 it probes 20, then 30, then stops when maxIndex 1 falls below
  /// minIndex 2, returning -1.
  /// </summary>
  private int FindIndex(object key) {
    int pos = -1;
    int size = this._buffer.Size;

    if (size > 0) {
      int minIndex = 0;
      int maxIndex = size - 1;
      int comp;
      KeyValue item;
      bool found = false;

      while (!found) {
        pos = (minIndex + maxIndex) / 2;
        item = (KeyValue)this._buffer[pos];

        comp = this._comparator.Compare(key, item.Key);

        switch (comp) {
          case -1:
            // search in the lower part
            maxIndex = pos - 1;
          break;

          case 0:
            // found it
            found = true;
          break;

          case 1:
            // search in the upper part
            minIndex = pos + 1;
          break;

          case 2:
            found = true;
            pos = (-1);
          break;
        }

        if (maxIndex < minIndex) {
          found = true;
          pos = (-1);
        }
      }
    }

    return pos;
  }

  // matchFound 'out' param returns TRUE if the key was found
  // return the index based on the key
  private int SeekIndex(object key, out bool matchFound) {
    // Unlike FindIndex, a miss here returns the insertion position, and an empty buffer gives 0.
    // Each bound first moves onto the probe before stepping past it, and a greater key raises pos
    // by one so that the gap after the probe is reported. Example: keys 10, 20, 30 and key 25
    // probe 20, 20 again, then 30, returning 2; key 35 returns 3 and key 5 returns 0.
    int pos = -1;
    int size = this._buffer.Size;

    matchFound = false;

    if (size > 0) {
      int minIndex = 0;
      int maxIndex = size - 1;
      int comp;
      KeyValue item;
      bool found = false;

      while (!found) {
        pos = (minIndex + maxIndex) / 2;
        item = (KeyValue)this._buffer[pos];

        comp = this._comparator.Compare(key, item.Key);

        switch (comp) {
          case -1:
            // search in the lower part
            if (maxIndex != pos) {
              maxIndex = pos;
            }
            else {
              maxIndex = pos - 1;
            }
          break;

          case 0:
            // found it
            found = true;
            matchFound = true;
          break;

          case 1:
            // search in the upper part
            if (minIndex != pos) {
              minIndex = pos;
            }
            else {
              minIndex = pos + 1;
            }

            pos++;
          break;

          // A result of 2 returns -1 with matchFound false, so Insert stores nothing.
          case 2:
            found = true;
            pos = (-1);
          break;
        }

        if (maxIndex < minIndex) {
          found = true;
          if (pos < 0) {
            pos = 0;
          }
        }
      }
    }
    else {
      pos = 0;
    }

    return pos;
  }
  
  //private
  private Array _buffer;
  private IComparator _comparator;
  private bool _keepUnique;
}
}
