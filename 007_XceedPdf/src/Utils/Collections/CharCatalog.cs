/*
 * Pairs string keys with chars as DataItem entries in an Array ordered by string.CompareTo, so
 * that lookups can binary-search. Insert puts each pair where SeekIndex says the order requires,
 * and KeepUnique makes it replace an entry whose key is already present. Add only appends and
 * leaves ordering to the caller.
 */
using System;

namespace Xceed.Pdf.Utils.Collections {
public class CharCatalog {

  //Nested Classes
  public class DataItem {
    // construction
    public DataItem() : this((string)null, '\0') {
    }

    public DataItem(string key, char value) {
      this._key   = key;
      this._value = value;
    }

    // methods
    public string Key {
      get {
        return this._key;
      }

      set {
        this._key = value;
      }
    }

    public char Value {
      get {
        return this._value;
      }

      set {
        this._value = value;
      }
    }

    //private
    private string _key;
    private char   _value;
  }

  //construction
  public CharCatalog() : this (10) {
  }

  public CharCatalog(int capacity) {
    this._buffer = new Array(capacity);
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

  public bool KeepUnique {
    get {
      return this._keepUnique;
    }

    set {
      this._keepUnique = value;
    }
  }

  public string Key(int index) {
    return ((DataItem)this._buffer[index]).Key;
  }

  public char Value(int index) {
    return ((DataItem)this._buffer[index]).Value;
  }

  /// <summary>
  /// Returns '\0' both for a missing key and for a stored '\0'; Contains tells the two apart.
  /// </summary>
  public char Value(string key) {
    int index = FindIndex(key);

    if (index >= 0) {
      return ((DataItem)this._buffer[index]).Value;
    }

    return '\0';
  }

  public int Add(string key, char value) {
    DataItem item = new DataItem(key, value);
    this._buffer.Add(item);
    return (this._buffer.Size - 1);
  }
  
  /// <summary>
  /// Returns the position used. Comparisons here are clamped to -1, 0 or 1, so SeekIndex never
  /// returns -1 and the pair is always stored or replaces an entry.
  /// </summary>
  public int Insert(string key, char value) {
    DataItem item = new DataItem(key, value);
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
  /// The entry is dropped without its fields being cleared.
  /// </summary>
  public void Remove(int index) {
    this._buffer.Remove(index);
  }

  public void Remove(string key) {
    int index = FindIndex(key);

    if (index >= 0) {
      this._buffer.Remove(index);
    }
  }

  public void Clear() {
    this._buffer.Clear();
  }

  public bool Contains(string key) {
    int index = FindIndex(key);

    if (index >= 0) {
      return true;
    }

    return false;
  }

  /// <summary>
  /// A binary search over the sorted keys that gives the index of an equal key or -1. Example: with
  /// keys "a", "c", "e" and key "d" it probes "c", then "e", and returns -1.
  /// </summary>
  private int FindIndex(string key) {
    int pos = -1;
    int size = this._buffer.Size;

    if (size > 0) {
      int minIndex = 0;
      int maxIndex = size - 1;
      int comp;
      DataItem item;
      bool found = false;

      while (!found) {
        pos = (minIndex + maxIndex) / 2;
        item = (DataItem)this._buffer[pos];

        // CompareTo can return any negative or positive number, and clamping it to -1 or 1 lets
        // the switch cases match. string.CompareTo uses a culture-sensitive comparison, so the
        // entries must be ordered by that same comparison.
        comp = key.CompareTo(item.Key);
        if (comp < 0) {
          comp = (-1);
        }
        if (comp > 0) {
          comp = 1;
        }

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
  private int SeekIndex(string key, out bool matchFound) {
    // On a miss returns the insertion position, and 0 when the buffer is empty. Example: keys "a",
    // "c", "e" and key "d" probe "c" twice, then "e", returning 2, the slot before "e"; key "f"
    // returns 3.
    int pos = -1;
    int size = this._buffer.Size;

    matchFound = false;

    if (size > 0) {
      int minIndex = 0;
      int maxIndex = size - 1;
      int comp;
      DataItem item;
      bool found = false;

      while (!found) {
        pos = (minIndex + maxIndex) / 2;
        item = (DataItem)this._buffer[pos];

        comp = key.CompareTo(item.Key);
        if (comp < 0) {
          comp = (-1);
        }
        if (comp > 0) {
          comp = 1;
        }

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
  private bool _keepUnique;
}
}
