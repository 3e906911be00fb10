/*
 * Growable character buffer with in-place add, insert, remove, search, replace, trim and compare
 * operations over a char array. Only the first Size entries hold content; the rest of the array is
 * spare capacity. Every write path first makes room through Grow and then copies chars. Inserts
 * open a gap with ShiftRight, removals close one with ShiftLeft, and Replace chains IndexOf,
 * Remove and Insert. Byte input is widened one byte to one char, and Bytes turns the content back
 * into bytes in one of four layouts.
 */
using System;

namespace Xceed.Pdf.Utils.Text {
  using Misc;
  
  public class StringBuffer {
    /// <summary>
    /// Backing array. Its length always equals _capacity, because only the constructor and Grow
    /// assign it and both size it from _capacity.
    /// </summary>
    private char[] _buffer;
    /// <summary>
    /// Number of leading chars of _buffer that are content. Entries past it are left over from
    /// earlier edits and are ignored by every read method.
    /// </summary>
    private int _size;
    private int _capacity;
    /// <summary>
    /// Fixed step that Grow adds to the capacity; 0 means Grow doubles instead.
    /// </summary>
    private int _growCapacity;

    public StringBuffer() : this(10) {
    }

    /// <summary>
    /// capacity sizes the array directly. 0 is allowed, because Grow then steps to 1.
    /// </summary>
    public StringBuffer(int capacity) {
      _capacity = capacity;
      _growCapacity = 0;
      _buffer = new char[capacity];
      _size = 0;
    }

    // buffer access
    public char[] Buffer {
      // Returns the live backing array, not a copy. Its length is the capacity, so readers must
      // stop at Size.
      get { return _buffer; }
    }

    public int Size {
      get { return _size; }
    }

    public int GrowCapacity {
      get { return _growCapacity; }
      set { _growCapacity = value; }
    }

    /// <summary>
    /// Bounds are those of the backing array, not Size, and writing through the indexer never
    /// changes Size.
    /// </summary>
    public char this[int index] {
      get { return _buffer[index]; }
      set { _buffer[index] = value; }
    }

    // private methods
    private void Grow() {
      // With no step set the capacity doubles: 10 becomes 20, and Math.Max turns 0 into 1. With
      // GrowCapacity 8, 10 becomes 18. Callers loop on Grow because one call may not give enough
      // room.
      if (_growCapacity == 0) {
        _capacity += Math.Max(_capacity, 1);
      } else {
        _capacity += _growCapacity;
      }

      char[] newBuffer = new char[_capacity];
      // Only the first _size chars are content, so only they are carried into the new array.
      for (int i = 0; i < _size; i++) {
        newBuffer[i] = _buffer[i];
      }

      _buffer = newBuffer;
    }

    /// <summary>
    /// Moves the chars from index to the end right by shift, and Size grows by shift. It works from
    /// the last char backwards, so nothing is overwritten before it is copied. The caller must
    /// already have room for _size + shift. Example: "abc" with index 1 and shift 2 gives "a", two
    /// '\0' slots, then "bc", with Size 5; the caller then fills the gap.
    /// </summary>
    private void ShiftRight(int index, int shift) {
      int di = 0;

      while (((_size - di) > index)) {
        di++;
        _buffer[_size + shift - di] = _buffer[_size - di];
        _buffer[_size - di] = '\0';
      }
      _size += shift;
    }

    /// <summary>
    /// Deletes the shift chars just before index by copying everything from index onward down to
    /// index - shift. The range checks skip copies whose source lies past the content, so vals
    /// counts only real moves. Example: "abcde" with index 3 and shift 2 copies 'd' and 'e' to
    /// positions 1 and 2, giving "ade". Chars left beyond the new Size are not cleared.
    /// </summary>
    private void ShiftLeft(int index, int shift) {
      int di = index - shift;
      int si = index;
      int vals = 0;

      for (int i = di; i < _size; i++) {
        if ((di >= 0) && (di < _size) && (si >= 0) && (si < _size)) {
          _buffer[di] = _buffer[si];
          vals++;
        }
        di++;
        si++;
      }
      // The new size is the kept prefix (index - shift) plus the moved chars: 3 - 2 + 2 = 3 in the
      // example above. For "abc", Remove(1, 5) becomes index 6 and shift 5; nothing moves and Size
      // becomes 1.
      _size = index - shift + vals;
      if (_size < 0)
        _size = 0;
    }

    // instance methods
    public override string ToString() {
      return new string(_buffer, 0, _size);
    }

    public StringBuffer Clone() {
      // The clone gets the same capacity. The whole backing array is then appended, which fits
      // exactly because its length equals _capacity, and Size is cut back to this buffer's Size.
      // GrowCapacity is not carried over, so the clone grows by doubling.
      StringBuffer value = new StringBuffer(_capacity);
      value.Add(_buffer);
      value._size = _size;
      return value;
    }

    /// <summary>
    /// Each char is one UTF-16 code unit. HighFirst and LowFirst give two bytes per char, so 'A'
    /// (0x0041) becomes 00 41 or 41 00. HighOnly and LowOnly keep one byte per char and drop the
    /// other. An order value that matches no case leaves the result null.
    /// </summary>
    public byte[] Bytes(Defs.ByteOrder order) {
      byte[] result = null;
      switch (order) {
        case Defs.ByteOrder.HighFirst:
          result = new byte[_size * 2];
          char c;
          int j = 0;
          for (int i = 0; i < _size; i++) {
            c = _buffer[i];
            result[j++] = (byte)(c >> 8);
            result[j++] = (byte)(c);
          }
          break;
        case Defs.ByteOrder.LowFirst:
          result = new byte[_size * 2];
          j = 0;
          char b;
          for (int i = 0; i < _size; i++) {
            b = _buffer[i];
            result[j++] = (byte)b;
            result[j++] = (byte)(b >> 8);
          }
          break;
        case Defs.ByteOrder.HighOnly:
          result = new byte[_size];
          for (int i = 0; i < _size; i++) {
            result[i] = (byte)(_buffer[i] >> 8);
          }
          break;
        case Defs.ByteOrder.LowOnly:
          result = new byte[_size];
          for (int i = 0; i < _size; i++) {
            result[i] = (byte)_buffer[i];
          }
          break;
      }
      return result;
    }

    // add methods
    public int Add(char ch) {
      if (_size >= _capacity) {
        Grow();
      }
      _buffer[_size] = ch;
      _size++;
      // Returns the index where the char landed, which is the old Size.
      return _size - 1;
    }

    public void Add(char[] buffer) {
      Add(buffer, 0, buffer.Length);
    }

    public void Add(char[] buffer, int size) {
      Add(buffer, 0, size);
    }

    /// <summary>
    /// Copies buffer[offset .. min(buffer.Length, offset + size)), so size is clipped to what the
    /// array holds. The grow condition is _size plus the copy length, and Grow repeats until that
    /// fits.
    /// </summary>
    public void Add(char[] buffer, int offset, int size) {
      int si = offset;
      int se = buffer.Length;
      if (se > (offset + size))
        se = offset + size;
      while ((_size - si + se) > _capacity) {
        Grow();
      }

      for (; si < se; si++) {
        _buffer[_size] = buffer[si];
        _size++;
      }
    }

    public int Add(byte b) {
      if (_size >= _capacity) {
        Grow();
      }
      // The byte becomes the char with the same value, 0 to 255.
      _buffer[_size] = (char)b;
      _size++;
      return _size - 1;
    }

    public void Add(byte[] buffer) {
      Add(buffer, 0, buffer.Length);
    }

    public void Add(byte[] buffer, int size) {
      Add(buffer, 0, size);
    }

    public void Add(byte[] buffer, int offset, int size) {
      int si = offset;
      int se = buffer.Length;
      if (se > (offset + size))
        se = offset + size;
      while ((_size - si + se) > _capacity) {
        Grow();
      }

      for (; si < se; si++) {
        _buffer[_size] = (char)buffer[si];
        _size++;
      }
    }

    public void Add(string buffer) {
      int si = 0;
      int se = buffer.Length;

      while ((_size + se) > _capacity) {
        Grow();
      }

      for (; si < se; si++) {
        _buffer[_size] = buffer[si];
        _size++;
      }
    }

    public void Add(StringBuffer buffer) {
      // Only the other buffer's first Size chars are copied, not its spare capacity.
      Add(buffer.Buffer, buffer.Size);
    }

    // insert methods
    public void Insert(char ch, int index) {
      // An index at or past the end appends instead. Otherwise one slot is made and the char is
      // placed in it.
      if (index >= _size) {
        Add(ch);
        return;
      }

      if (_size >= _capacity) {
        Grow();
      }
      ShiftRight(index, 1);
      _buffer[index] = ch;
    }

    public void Insert(char[] buffer, int index) {
      Insert(buffer, 0, buffer.Length, index);
    }

    public void Insert(char[] buffer, int size, int index) {
      Insert(buffer, 0, size, index);
    }
    
    public void Insert(char[] buffer, int offset, int size, int index) {
      if (index >= _size) {
        Add(buffer, offset, size);
        return;
      }
      int si = offset;
      int se = buffer.Length;
      if (se > (offset + size))
        se = offset + size;
      // Growing must come before ShiftRight, which writes into the extra room. The chars are then
      // written into the gap in order, starting at index.
      while ((_size - si + se) > _capacity) {
        Grow();
      }
      ShiftRight(index, se - si);
      for (; si < se; si++) {
        _buffer[index] = buffer[si];
        index++;
      }
    }

    public void Insert(byte b, int index) {
      if (index >= _size) {
        Add(b);
        return;
      }

      if (_size >= _capacity) {
        Grow();
      }
      ShiftRight(index, 1);
      _buffer[index] = (char)b;
    }

    public void Insert(byte[] buffer, int index) {
      Insert(buffer, 0, buffer.Length, index);
    }

    public void Insert(byte[] buffer, int size, int index) {
      Insert(buffer, 0, size, index);
    }
    
    public void Insert(byte[] buffer, int offset, int size, int index) {
      if (index >= _size) {
        Add(buffer, offset, size);
        return;
      }
      int si = offset;
      int se = buffer.Length;
      if (se > (offset + size))
        se = offset + size;
      while ((_size - si + se) > _capacity) {
        Grow();
      }
      ShiftRight(index, se - si);
      for (; si < se; si++) {
        _buffer[index] = (char)buffer[si];
        index++;
      }
    }

    public void Insert(string buffer, int index) {
      if (index >= _size) {
        Add(buffer);
        return;
      }
      int si = 0;
      int se = buffer.Length;
      // An empty string returns before any shifting, so Size is unchanged.
      if (se == 0)
        return;

      while ((_size + se) > _capacity) {
        Grow();
      }
      ShiftRight(index, se);

      for (; si < se; si++) {
        _buffer[index + si] = buffer[si];
      }
    }

    public void Insert(StringBuffer buffer, int index) {
      // Uses the other buffer's Size as the length, so its spare capacity is never inserted.
      if (index >= _size) {
        Add(buffer.Buffer, buffer.Size);
        return;
      }
      Insert(buffer.Buffer, buffer.Size, index);
    }

    // remove methods
    public void Remove(int index) {
      // Removes the single char at index by closing the gap after it.
      ShiftLeft(index + 1, 1);
    }

    public void Remove(int index, int count) {
      // ShiftLeft removes the count chars before index + count, which are positions index through
      // index + count - 1.
      ShiftLeft(index + count, count);
    }

    public void Clear() {
      // Only resets Size. The array and its capacity are kept for reuse, and the old chars stay in
      // it.
      _size = 0;
    }

    // index access methods
    public int IndexOf(char ch, int index) {
      // Linear scan from index. Returns the first match position, or -1 when there is no match or
      // index is already at or past Size.
      char pat = ch;
      bool done = false;
      while (done == false && index < _size) {
        char val = _buffer[index];
        if (val == pat) {
          done = true;
        } else {
          index++;
        }
      }
      if (done == true) {
        return index;
      }
      return -1;
    }

    public int IndexOf(char[] buffer, int index) {
      return IndexOf(buffer, buffer.Length, index);
    }

    /// <summary>
    /// Naive search. For each start si, it compares pattern chars against the content from si until
    /// a mismatch sets the_same, the pattern ends (psEos) or the content ends (ssEos). Example:
    /// content "abc", pattern "bc", index 0. Start 0 fails on 'a'; start 1 matches both chars and 1
    /// is returned. Reaching the content end without a full match ends the whole search with -1.
    /// </summary>
    public int IndexOf(char[] buffer, int size, int index) {
      int sLength = _size;
      int pLength = buffer.Length;

      if (index >= sLength) {
        return -1;
      }
      // An empty pattern array is reported as not found.
      if (pLength <= 0) {
        return -1;
      }
      // The effective pattern length is the smaller of the array length and size.
      if (pLength > size) {
        pLength = size;
      }

      int si = index;
      bool ssEos = false;
      bool done = false;
      while (done == false && ssEos == false) {
        int pi = 0;
        bool psEos = false;
        bool the_same = false;
        int counter = 0;
        while (done == false && psEos == false && the_same == false && ssEos == false) {
          char sc = _buffer[si + counter];
          char pc = buffer[pi];
          if (sc != pc) {
            the_same = true;
          }
          pi++;
          psEos = (pi == pLength);
          counter++;
          ssEos = ((si + counter) == sLength);
        }
        // A match needs the pattern consumed with no mismatch. This is tested before ssEos, so a
        // match that ends exactly at the content end still counts.
        if (psEos == true && the_same == false) {
          done = true;
        }
        if (done == false && ssEos == false) {
          si++;
          ssEos = (si == sLength);
        }
      }
      if (done == true) {
        return si;
      }
      return -1;
    }

    public int IndexOf(byte b, int index) {
      char pat = (char)b;
      bool done = false;
      while (done == false && index < _size) {
        char val = _buffer[index];
        if (val == pat) {
          done = true;
        } else {
          index++;
        }
      }
      if (done == true) {
        return index;
      }
      return -1;
    }

    public int IndexOf(byte[] buffer, int index) {
      return IndexOf(buffer, buffer.Length, index);
    }

    /// <summary>
    /// Same search as the char[] overload, with each pattern byte widened to a char.
    /// </summary>
    public int IndexOf(byte[] buffer, int size, int index) {
      int sLength = _size;
      int pLength = buffer.Length;
      if (index >= sLength) {
        return -1;
      }
      if (pLength <= 0) {
        return -1;
      }
      if (pLength > size) {
        pLength = size;
      }

      int si = index;
      bool ssEos = false;
      bool done = false;
      while (done == false && ssEos == false) {
        int pi = 0;
        bool psEos = false;
        bool the_same = false;
        int counter = 0;
        while (done == false && psEos == false && the_same == false && ssEos == false) {
          char sc = _buffer[si + counter];
          char pc = (char)buffer[pi];
          if (sc != pc) {
            the_same = true;
          }
          pi++;
          psEos = (pi == pLength);
          counter++;
          ssEos = ((si + counter) == sLength);
        }
        if (psEos == true && the_same == false) {
          done = true;
        }
        if (done == false && ssEos == false) {
          si++;
          ssEos = (si == sLength);
        }
      }
      if (done == true) {
        return si;
      }
      return -1;
    }

    /// <summary>
    /// Same search as the char[] overload, over the whole string.
    /// </summary>
    public int IndexOf(string buffer, int index) {
      int sLength = _size;
      int pLength = buffer.Length;
      if (index >= sLength)
        return -1;
      if (pLength <= 0)
        return -1;

      int si = index;
      bool ssEos = false;
      bool done = false;
      while (done == false && ssEos == false) {
        int pi = 0;
        bool psEos = false;
        bool the_same = false;
        int counter = 0;
        while (done == false && psEos == false && the_same == false && ssEos == false) {
          char sc = _buffer[si + counter];
          char pc = buffer[pi];
          if (sc != pc) {
            the_same = true;
          }
          pi++;
          psEos = (pi == pLength);
          counter++;
          ssEos = ((si + counter) == sLength);
        }
        if (psEos == true && the_same == false) {
          done = true;
        }
        if (done == false && ssEos == false) {
          si++;
          ssEos = (si == sLength);
        }
      }

      if (done == true) {
        return si;
      }
      return -1;
    }

    public void Replace(char src, char dst) {
      for (int i = 0; i < _size; i++) {
        if (_buffer[i] == src)
          _buffer[i] = dst;
      }
    }

    /// <summary>
    /// Replaces every occurrence from left to right. After each replacement the search resumes past
    /// the inserted text, so a dst that contains src is not matched again. Example: "aXbX" with src
    /// "X" and dst "YY" becomes "aYYbX", the next search finds 'X' at 4, and the result is
    /// "aYYbYY".
    /// </summary>
    public void Replace(char[] src, char[] dst) {
      int srcLen = src.Length;
      int dstLen = dst.Length;

      for (int index = IndexOf(src, 0); index != -1; index = IndexOf(src, index)) {
        Remove(index, srcLen);
        Insert(dst, index);
        index += dstLen;
      }
    }

    public void Replace(byte src, byte dst) {
      // Compares each char with the byte's value and writes dst widened to a char.
      for (int i = 0; i < _size; i++) {
        if (_buffer[i] == src)
          _buffer[i] = (char)dst;
      }
    }

    public void Replace(byte[] src, byte[] dst) {
      int srcLen = src.Length;
      int dstLen = dst.Length;

      for (int index = IndexOf(src, 0); index != -1; index = IndexOf(src, index)) {
        Remove(index, srcLen);
        Insert(dst, index);
        index += dstLen;
      }
    }

    public void Replace(string src, string dst) {
      int srcLen = src.Length;
      int dstLen = dst.Length;

      for (int index = IndexOf(src, 0); index != -1; index = IndexOf(src, index)) {
        Remove(index, srcLen);
        Insert(dst, index);
        index += dstLen;
      }
    }

    /// <summary>
    /// Counts leading chars for which Char.IsWhiteSpace holds, then drops them with one Remove.
    /// done turns false at the first char that is not whitespace.
    /// </summary>
    public void TrimLeft() {
      int ti = 0;
      bool done = true;
      while (done == true && ti < _size) {
        if (Char.IsWhiteSpace(_buffer[ti]) == false) {
          done = false;
        } else {
          ti++;
        }
      }
      if (ti > 0)
        Remove(0, ti);
    }

    /// <summary>
    /// Walks back from the end. done stays true only when every char is whitespace; then ti ends at
    /// 0 and all content is removed. Example: "ab  " stops on 'b' at 1, ti++ makes it 2, and
    /// Remove(2, 2) leaves "ab".
    /// </summary>
    public void TrimRight() {
      int ti = _size;
      bool done = true;
      while (done == true && ti > 0) {
        ti--;
        if (Char.IsWhiteSpace(_buffer[ti]) == false) {
          done = false;
        }
      }
      if (done == false)
        ti++;
      if (ti < _size)
        Remove(ti, _size - ti);
    }

    public void Trim() {
      TrimLeft();
      TrimRight();
    }

    public string Left(int count) {
      // A count above Size is clipped, so asking for more returns the whole content.
      if (count > _size)
        count = _size;
      return new string(_buffer, 0, count);
    }

    public string Right(int count) {
      // Takes the last count chars, clipped to Size: "hello" with 3 gives "llo".
      if (count > _size)
        count = _size;
      return new string(_buffer, _size - count, count);
    }

    public string Mid(int index, int count) {
      // count is shortened only when index + count runs past Size: "hello" with index 3 and count
      // 10 gives "lo".
      if ((index + count) > _size) {
        count = _size - index;
      }
      return new string(_buffer, index, count);
    }

    public void ToUpper() {
      // Char.ToUpper(char) uses the current culture, so results can differ between cultures; the
      // same holds for ToLower below.
      for (int i = 0; i < _size; i++) {
        _buffer[i] = Char.ToUpper(_buffer[i]);
      }
    }

    public void ToLower() {
      for (int i = 0; i < _size; i++) {
        _buffer[i] = Char.ToLower(_buffer[i]);
      }
    }

    public bool Equals(char[] buffer) {
      return Equals(buffer, buffer.Length);
    }

    /// <summary>
    /// True only when both sequences end at the same position with no differing char, so two empty
    /// sequences are equal. The argument length is min(buffer.Length, size).
    /// </summary>
    public bool Equals(char[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      while (ssEos == false && psEos == false && the_same == false) {
        char sc = _buffer[si];
        char pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }

      // ssEos alone is not enough. Content that is a proper prefix of the argument ends with psEos
      // still false and gives false.
      if (ssEos == true) {
        if (psEos == true && the_same == false) {
          return true;
        }
      }

      return false;
    }

    public bool Equals(byte[] buffer) {
      return Equals(buffer, buffer.Length);
    }

    public bool Equals(byte[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      while (ssEos == false && psEos == false && the_same == false) {
        char sc = _buffer[si];
        char pc = (char)buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }

      if (ssEos == true) {
        if (psEos == true && the_same == false) {
          return true;
        }
      }

      return false;
    }

    public bool Equals(string buffer) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      while (ssEos == false && psEos == false && the_same == false) {
        char sc = _buffer[si];
        char pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }

      if (ssEos == true) {
        if (psEos == true && the_same == false) {
          return true;
        }
      }

      return false;
    }

    public bool GreaterThan(char[] buffer) {
      return GreaterThan(buffer, buffer.Length);
    }

    /// <summary>
    /// Ordinal comparison by char code. At the first differing position, this buffer is greater if
    /// its char is higher. With no difference it is greater only when the argument ran out first.
    /// "abd" vs "abc" and "abc" vs "ab" give true; equal sequences give false.
    /// </summary>
    public bool GreaterThan(char[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      char sc = '\0';
      char pc = '\0';
      while (ssEos == false && psEos == false && the_same == false) {        
        sc = _buffer[si];
        pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }
      bool result = false;
      // sc and pc keep the last compared pair, which is the differing pair whenever the_same is
      // set.
      if (the_same == true) {
        if (sc > pc) {
          result = true;
        }
      } else if (ssEos == false && psEos == true) {
        result = true;
      }
      return result;
    }

    public bool GreaterThan(byte[] buffer) {
      return GreaterThan(buffer, buffer.Length);
    }

    public bool GreaterThan(byte[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      char sc = '\0';
      char pc = '\0';
      while (ssEos == false && psEos == false && the_same == false) {        
        sc = _buffer[si];
        pc = (char)buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }
      bool result = false;
      if (the_same == true) {
        if (sc > pc) {
          result = true;
        }
      } else if (ssEos == false && psEos == true) {
        result = true;
      }
      return result;
    }

    public bool GreaterThan(string buffer) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      char sc = '\0';
      char pc = '\0';
      while (ssEos == false && psEos == false && the_same == false) {        
        sc = _buffer[si];
        pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }
      bool result = false;
      if (the_same == true) {
        if (sc > pc) {
          result = true;
        }
      } else if (ssEos == false && psEos == true) {
        result = true;
      }
      return result;
    }

    public bool LessThan(char[] buffer) {
      return LessThan(buffer, buffer.Length);
    }

    /// <summary>
    /// Mirror of GreaterThan: true for a lower char at the first difference, or when this content
    /// ends while the argument still has chars, as with "ab" vs "abc".
    /// </summary>
    public bool LessThan(char[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      char sc = '\0';
      char pc = '\0';
      while (ssEos == false && psEos == false && the_same == false) {        
        sc = _buffer[si];
        pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }
      bool result = false;
      if (the_same == true) {
        if (sc < pc) {
          result = true;
        }
      } else if (ssEos == true && psEos == false) {
        result = true;
      }
      return result;
    }

    public bool LessThan(byte[] buffer) {
      return LessThan(buffer, buffer.Length);
    }

    public bool LessThan(byte[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      char sc = '\0';
      char pc = '\0';
      while (ssEos == false && psEos == false && the_same == false) {        
        sc = _buffer[si];
        pc = (char)buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }
      bool result = false;
      if (the_same == true) {
        if (sc < pc) {
          result = true;
        }
      } else if (ssEos == true && psEos == false) {
        result = true;
      }
      return result;
    }

    public bool LessThan(string buffer) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      char sc = '\0';
      char pc = '\0';
      while (ssEos == false && psEos == false && the_same == false) {        
        sc = _buffer[si];
        pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }
      bool result = false;
      if (the_same == true) {
        if (sc < pc) {
          result = true;
        }
      } else if (ssEos == true && psEos == false) {
        result = true;
      }
      return result;
    }

    public bool StartsWith(char[] buffer) {
      return StartsWith(buffer, buffer.Length);
    }

    /// <summary>
    /// True when the argument is fully consumed with no mismatch, whatever remains of this content.
    /// An empty argument always matches. An argument longer than the content fails, because the
    /// content ends first.
    /// </summary>
    public bool StartsWith(char[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      while (ssEos == false && psEos == false && the_same == false) {
        char sc = _buffer[si];
        char pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }

      if (psEos == true && the_same == false) {
        return true;
      }
      return false;
    }

    public bool StartsWith(byte[] buffer) {
      return StartsWith(buffer, buffer.Length);
    }

    public bool StartsWith(byte[] buffer, int size) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      if (pe > size)
        pe = size;

      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      while (ssEos == false && psEos == false && the_same == false) {
        char sc = _buffer[si];
        char pc = (char)buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }

      if (psEos == true && the_same == false) {
        return true;
      }
      return false;
    }

    public bool StartsWith(string buffer) {
      int si = 0;
      int se = _size;
      int pe = buffer.Length;
      
      bool ssEos = (si == se);
      bool psEos = (si == pe);
      bool the_same = false;
      while (ssEos == false && psEos == false && the_same == false) {
        char sc = _buffer[si];
        char pc = buffer[si];
        if (sc != pc) {
          the_same = true;
        }
        si++;
        ssEos = (((si) == se));
        psEos = (si == pe);
      }

      if (psEos == true && the_same == false) {
        return true;
      }
      return false;
    }
  }
}
