/*
 * Stores bytes in a doubly linked list with head and tail, plus a cursor (_item and its position
 * _index). First, Last, Next and Previous move the cursor, and indexed access reuses it.
 * InternalItem reaches a position by starting from whichever of the cursor, head or tail is
 * nearest, then leaves the cursor on the node it found, so nearby indexed reads take only a few
 * steps. Insert and Remove reset the cursor because positions after the change shift. Reads that
 * find nothing return 0.
 */
using System;

namespace Xceed.Pdf.Utils.Collections {
public class ByteList {

  //I nner  c l a s s
  private class DataItem {
    // constructors
    public DataItem() : this((byte)0) {
    }

    public DataItem(byte value) {
      this._value = value;
      this._next = null;
      this._prev = null;
    }

    // methods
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

    public DataItem Prev {
      get {
        return this._prev;
      }

      set {
        this._prev = value;
      }
    }

    //private
    private byte _value;
    private DataItem _next;
    private DataItem _prev;
  }
  //--

  //constructors
  public ByteList() {
    this._size = 0;
    this._head = null;
    this._tail = null;
    this._item = null;
    this._index = 0;
  }

  //methods
  public int Size {
    get {
      return this._size;
    }
  }

  /// <summary>
  /// An index outside 0..Size-1 makes InternalItem return null, so the getter yields 0 and the
  /// setter does nothing.
  /// </summary>
  public byte this[int index] {
    get {
      DataItem item = this.InternalItem(index);
      if (item != null){
        return item.Value;
      }
      return 0;
    }
    set {
      DataItem item = this.InternalItem(index);
      if (item != null){
        item.Value = value;
      }
    }
  }

  /// <summary>
  /// Puts the cursor on the head; on an empty list it returns 0 and leaves the cursor untouched.
  /// </summary>
  public byte First() {
    if (this._head == null) {
      return 0;
    }

    this._item  = this._head;
    this._index = 0;
    return this._head.Value;
  }

  public byte Last() {
    if (this._tail == null) {
      return 0;
    }

    this._item  = this._tail;
    this._index = this._size - 1;
    return this._tail.Value;
  }

  public byte Current() {
    if (this._item != null) {
      return this._item.Value;
    }

    return 0;
  }

  /// <summary>
  /// Stepping past the tail leaves the cursor null. Later Next or Previous calls then keep
  /// returning 0 until First, Last or an indexed access sets it again.
  /// </summary>
  public byte Next() {
    if (this._item != null) {
      this._item = this._item.Next;
      this._index += 1;
    }

    if (this._item != null) {
      return this._item.Value;
    }

    return 0;
  }

  public byte Previous() {
    if (this._item != null) {
      this._item = this._item.Prev;
      this._index -= 1;
    }

    if (this._item != null) {
      return this._item.Value;
    }

    return 0;
  }

  public bool Contains(byte value) {
    for (DataItem item = this._head; item != null; item = item.Next) {
      if (value == item.Value) {
        return true;
      }
    }

    return false;
  }

  public int IndexOf(byte value) {
    int index = 0;
    DataItem item = this._head;

    while (item != null) {
      if (value == item.Value) {
        return index;
      }

      item = item.Next;
      index++;
    }

    return (-1);
  }

  /// <summary>
  /// Returns the position of the new byte, which equals the old Size.
  /// </summary>
  public int Add (byte value) {
    DataItem item = new DataItem(value);

    if (this._size == 0) {
      this._head = item;
      this._tail = item;
    }
    else {
      this._tail.Next = item;
      item.Prev = this._tail;
      this._tail = item;
    }

    this._size += 1;

    return (this._size - 1);
  }

  /// <summary>
  /// The new byte goes before the node currently at index, so it takes that position, and the tail
  /// never changes here. An index at or beyond Size, or a negative one, finds no node, so the byte
  /// is appended instead. Example: [a,b] with Insert(x,1) gives [a,x,b]; Insert(x,5) gives [a,b,x].
  /// </summary>
  public void Insert (byte value, int index) {
    DataItem item  = this.InternalItem(index);
    if (item != null) {
      DataItem itemPrev  = item.Prev;
      DataItem newItem = new DataItem(value);
      newItem.Prev = itemPrev;
      newItem.Next = item;
      
      if (itemPrev != null) {
        itemPrev.Next = newItem;
      }

      item.Prev = newItem;

      if (index == 0) {
        this._head = newItem;
      }

      this._size += 1;

      // Something was inserted at the current position
      // so that the numbering has changed - this vaport
      // could not been found
      this._item = null;
      this._index = 0;
    } else {
      this.Add(value);
    }
  }

  /// <summary>
  /// An index that finds no node leaves the list unchanged. Head and tail move past the removed
  /// node when it sat at either end.
  /// </summary>
  public void Remove(int index) {
    DataItem item  = this.InternalItem(index);
    if (item != null) {
      DataItem itemPrev  = item.Prev;
      DataItem itemNext  = item.Next;
      if (itemPrev != null) {
        itemPrev.Next = itemNext;
      }
      if (itemNext != null) {
        itemNext.Prev = itemPrev;
      }

      if (index == 0) {
        this._head = itemNext;
      }
      if (index == this._size - 1) {
        this._tail = itemPrev;
      }

      this._size -= 1;

      // The cursor is dropped because every position after index has moved down by one.
      this._item = null;
      this._index = 0;

      if (this._size == 0) {
        this._head = null;
        this._tail = null;
      }
    }
  }

  public void RemoveFist() {
    this.Remove(0);
  }

  /// <summary>
  /// On an empty list this asks for index -1, which finds no node, so nothing happens.
  /// </summary>
  public void RemoveLast() {
    this.Remove(this._size - 1);
  }

  public void Clear() {
    this._head = null;
    this._tail = null;
    this._size = 0;
    this._item = null;
    this._index = 0;
  }
  
  //internal 
  private DataItem InternalItem(int index) {
    int diff = 0;
    int absDiff = 0;
    int closer = this._size;
    int closerIndex = 0;
    DataItem closerItem = null;

    // first category is to navigate to the closest vaport
      int absDiffMin = 5;   // The lowest number of steps to consider to use an existing index

      bool isSearchDone = false;
      bool isItemNext = true;

      // Determine if we can use the current search veriables
      if (this._item != null) {
        // The signed distance from the cursor sets the walk direction. Within absDiffMin (5) steps
        // the cursor is used without checking the ends. Example: cursor at 50 and index 53 walks
        // forward 3 nodes from the cursor.
        diff = index - this._index;
        absDiff = Math.Abs(diff);
        closer = absDiff;
        closerIndex = this._index;
        closerItem = this._item;

        if (diff < 0){
          isItemNext = false;
        }

        if (closer < absDiffMin) {
          isSearchDone = true;
        }
      }

      // Determine if we can use the first vaport
      if (!isSearchDone) {
        // The head is chosen only when strictly closer than the current candidate, and it is
        // always walked forward.
        diff = index;
        absDiff = Math.Abs(diff);
        if (closer > absDiff) {
          closer = absDiff;
          closerIndex = 0;
          closerItem = this._head;
          isItemNext = true;

          if (closer < absDiffMin) {
            isSearchDone = true;
          }
        }
      }

      // Determine if we can use the last vaport
      if (!isSearchDone) {
        // The tail is tried last and walked backward. Example: Size 100, cursor at 50, index 90
        // gives distances of 40 from the cursor, 90 from the head and 9 from the tail, so the walk
        // steps back 9 nodes from the tail.
        diff = index - (this._size-1);
        absDiff = Math.Abs(diff);
        if (closer > absDiff) {
          closer = absDiff;
          closerIndex = this._size-1;
          closerItem = this._tail;
          isItemNext = false;
        }
      }

    // Both loops also stop at the list bounds. An out-of-range index therefore ends with
    // currentIndex different from index, and null is returned.
    int currentIndex = -1;
    if (isItemNext){
      for (currentIndex = closerIndex; currentIndex < index && currentIndex < this._size; currentIndex += 1) {
        if (closerItem != null) {
          closerItem = closerItem.Next;
        } else {
          return null;
        }
      }
    }else{
      for (currentIndex = closerIndex; currentIndex > index && currentIndex >= 0; currentIndex -= 1) {
        if (closerItem != null) {
          closerItem = closerItem.Prev;
        } else {
          return null;
        }
      }
    }

    // On success the cursor moves to the found node, which keeps the next nearby lookup short.
    if (currentIndex == index){
      this._item = closerItem;
      this._index = index;
      return closerItem;
    }

    return null;
  }

  //private
  private DataItem _head;
  private DataItem _tail;
  private int _size;
  private DataItem _item;
  private int _index;
}
}
