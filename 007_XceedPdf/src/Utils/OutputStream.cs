/*
 * Accumulates output bytes in a growable in-memory array. Every formatted Write funnels through
 * Write(byte), which applies the current Format: Hex turns each byte into two hex digit
 * characters, Escape puts a backslash before parentheses and backslashes, and the default copies
 * bytes as they are. Characters and strings become one low byte each, or two big-endian bytes when
 * Unicode is set, and numbers and booleans are written as their text. WriteUnchecked copies raw
 * bytes with no formatting.
 */
using System;

namespace Xceed.Pdf.Utils
{
  public class OutputStream : IOutputStream
  {
    // Fields
    private byte[] _buffer;
    private int _size;
    private int _capacity;

    private Encryptor _encryptor;
    private StreamFormat _format;
    private bool _unicode;

    // Constructors
    public OutputStream() : this(128)
    {
    }

    public OutputStream(int capacity)
    {
      // A capacity of zero is allowed; the first write grows it to 1 and then to 2.
      _capacity = capacity;
      _buffer = new byte[capacity];
      _size = 0;

      _encryptor = null;
      _format = StreamFormat.Default;
      _unicode = false;
    }

    // Properties
    public byte[] Buffer
    {
      // Returns the internal array itself, whose length is the capacity; only the first Size bytes
      // hold output.
      get { return _buffer; }
    }

    public int Size
    {
      get { return _size; }
    }

    public Encryptor Encryptor
    {
      get { return _encryptor; }
      set { _encryptor = value; }
    }

    public StreamFormat Format
    {
      get { return _format; }
      set { _format = value; }
    }

    public bool Unicode
    {
      get { return _unicode; }
      set { _unicode = value; }
    }

    // Methods
    private void Grow()
    {
      // Doubles the capacity; a starting capacity of zero grows to 1.
      _capacity += Math.Max(_capacity, 1);
      byte[] buffer = new byte[_capacity];
      for (int i = 0; i < _size; i++)
        buffer[i] = _buffer[i];

      _buffer = buffer;
    }

    public void Write(byte b)
    {
      // Reserves two bytes because the Hex and Escape formats can each emit two bytes for one
      // input byte.
      while (_size + 2 > _capacity)
        this.Grow();

      switch (_format)
      {
        case StreamFormat.Hex:
          // Each 4-bit half indexes Defs.HexDigits; for example, 0x3A looks up entries 3 and 10.
          byte s0 = (byte)Xceed.Pdf.Utils.Misc.Defs.HexDigits[b >> 4];
          byte s1 = (byte)Xceed.Pdf.Utils.Misc.Defs.HexDigits[b & 0xf];

          _buffer[_size++] = s0;
          _buffer[_size++] = s1;
          break;

        case StreamFormat.Escape:
          // A backslash before these three bytes follows PDF literal string escaping.
          if (b == '(') _buffer[_size++] = (byte)'\\';
          if (b == ')') _buffer[_size++] = (byte)'\\';
          if (b == '\\') _buffer[_size++] = (byte)'\\';

          _buffer[_size++] = b;
          break;

        default:
          _buffer[_size++] = b;
          break;
      }
    }

    public void Write(byte[] buffer)
    {
      this.Write(buffer, 0, buffer.Length);
    }

    public void Write(byte[] buffer, int size)
    {
      this.Write(buffer, 0, size);
    }

    public void Write(byte[] buffer, int offset, int size)
    {
      int i = offset;
      // The end is clamped to the array length, so an over-long size writes only the bytes that
      // exist; offset must lie within the array.
      int n = buffer.Length;

      if (n > offset + size)
        n = offset + size;

      while (i < n)
      {
        this.Write(buffer[i]);
        i++;
      }
    }

    public void Write(IOutputStream stream)
    {
      // Copies the first Size bytes of the other stream's Buffer through the formatting path, so
      // they are re-encoded under this stream's Format.
      this.Write(stream.Buffer, stream.Size);
    }

    public void Write(char ch)
    {
      if (_unicode)
      {
        // Unicode mode writes the high byte first: 'A' (0x0041) becomes the bytes 0x00 then 0x41,
        // each passing through the Format.
        byte h = (byte)(ch >> 8);
        byte l = (byte)(ch & 0xff);

        this.Write(h);
        this.Write(l);
      }
      else
        this.Write((byte)ch);
    }

    public void Write(char[] text)
    {
      this.Write(text, 0, text.Length);
    }

    public void Write(char[] text, int size)
    {
      this.Write(text, 0, size);
    }

    public void Write(char[] text, int offset, int size)
    {
      int i = offset;
      int n = text.Length;

      if (n > offset + size)
        n = offset + size;

      if (_unicode)
      {
        while (i < n)
        {
          char ch = text[i];
          byte h = (byte)(ch >> 8);
          byte l = (byte)(ch & 0xff);

          this.Write(h);
          this.Write(l);
          i++;
        }
      }
      else
      {
        while (i < n)
        {
          // Without Unicode, only the low 8 bits of each char survive the cast.
          this.Write((byte)text[i]);
          i++;
        }
      }
    }

    public void Write(string text)
    {
      int i = 0;
      int n = text.Length;

      if (_unicode)
      {
        while (i < n)
        {
          char ch = text[i];
          byte h = (byte)(ch >> 8);
          byte l = (byte)(ch & 0xff);

          this.Write(h);
          this.Write(l);
          i++;
        }
      }
      else
      {
        while (i < n)
        {
          this.Write((byte)text[i]);
          i++;
        }
      }
    }

    public void Write(int value)
    {
      this.Write(value.ToString());
    }

    public void Write(long value)
    {
      this.Write(value.ToString());
    }

    public void Write(ulong value)
    {
      this.Write(value.ToString());
    }

    public void Write(float value)
    {
      this.Write(Xceed.Pdf.Utils.Misc.Converter.ToString(value, 3));
    }

    public void Write(bool value)
    {
      // Booleans are written as the lowercase PDF keywords.
      if (value) this.Write("true");
      else this.Write("false");
    }

    public void WriteUnchecked(byte[] buffer)
    {
      this.WriteUnchecked(buffer, 0, buffer.Length);
    }

    public void WriteUnchecked(byte[] buffer, int size)
    {
      this.WriteUnchecked(buffer, 0, size);
    }

    public void WriteUnchecked(byte[] buffer, int offset, int size)
    {
      int i = offset;
      int n = buffer.Length;

      if (n > offset + size)
        n = offset + size;

      // Grows until the remaining n - i bytes fit, then copies them raw, ignoring Format and
      // Unicode.
      while (_size + n - i > _capacity)
        this.Grow();

      while (i < n)
      {
        _buffer[_size] = buffer[i];
        _size++;
        i++;
      }
    }

    public void WriteUnchecked(IOutputStream stream)
    {
      byte[] buffer = stream.Buffer;
      int n = stream.Size;

      // Grows enough to hold all of the source's first Size bytes, then copies them unformatted.
      while (_size + n > _capacity)
        this.Grow();

      for (int i = 0; i < n; i++)
      {
        _buffer[_size] = buffer[i];
        _size++;
      }
    }

    public void Clear()
    {
      // Keeps the allocated array and capacity; later writes overwrite the old bytes.
      _size = 0;
    }
  }
}
