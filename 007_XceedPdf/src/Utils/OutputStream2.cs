/*
 * Implements the same writing interface as the in-memory stream but sends every byte straight to a
 * wrapped System.IO.Stream through WriteByte, applying the same Format and Unicode rules. Buffer
 * and Size read back from that stream and turn any exception into null or 0, and Clear truncates
 * it. The parameterless constructor leaves the stream null, so Stream must be set before anything
 * is written.
 */
using System;
using System.IO;

namespace Xceed.Pdf.Utils
{
	using Stream = System.IO.Stream;
  public class OutputStream2 : IOutputStream
  {
    // Fields
    private Stream _stream;

    private Encryptor _encryptor;
    private StreamFormat _format;
    private bool _unicode;

    // Constructors
    public OutputStream2()
      : this(null)
    {
    }

    public OutputStream2(Stream stream)
    {
      // The wrapped stream is used as given; nothing in this class closes or disposes it.
      _stream = stream;

      _encryptor = null;
      _format = StreamFormat.Default;
      _unicode = false;
    }

    // Properties
    public Stream Stream
    {
      get { return _stream; }
      set { _stream = value; }
    }

    public byte[] Buffer
    {
      get
      {
        try
        {
          // Reads Length bytes, starting at the stream's current position, into a new array. Any
          // exception, such as from a null, unreadable or unseekable stream, returns null instead.
          int length = (int)_stream.Length;
          byte[] buffer = new byte[length];
          _stream.Read(buffer, 0, length);

          return buffer;
        }
        catch
        {
          return null;
        }
      }
    }

    public int Size
    {
      get
      {
        try
        {
          // Reports the stream's whole length, not the bytes written through this object, and 0
          // when Length throws.
          return (int)_stream.Length;
        }
        catch
        {
          return 0;
        }
      }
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
    public void Write(byte b)
    {
      // No capacity checks are needed because each output byte goes straight to the stream, even
      // when Hex or Escape emits two bytes for one input byte.
      switch (_format)
      {
        case StreamFormat.Hex:
          byte s0 = (byte)Xceed.Pdf.Utils.Misc.Defs.HexDigits[b >> 4];
          byte s1 = (byte)Xceed.Pdf.Utils.Misc.Defs.HexDigits[b & 0xf];

          _stream.WriteByte(s0);
          _stream.WriteByte(s1);
          break;

        case StreamFormat.Escape:
          // The three PDF string delimiter bytes each get a preceding backslash.
          if (b == '(') _stream.WriteByte((byte)'\\');
          if (b == ')') _stream.WriteByte((byte)'\\');
          if (b == '\\') _stream.WriteByte((byte)'\\');

          _stream.WriteByte(b);
          break;

        default:
          _stream.WriteByte(b);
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
      // The end is clamped to the array length; offset must lie within the array.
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
      // Reads the source's Buffer and Size and re-encodes those bytes under this stream's Format.
      this.Write(stream.Buffer, stream.Size);
    }

    public void Write(char ch)
    {
      if (_unicode)
      {
        // Writes the high byte first, so 'A' writes 0x00 then 0x41, each through Write(byte).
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
          // The cast keeps only the low 8 bits of each char.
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
      // Booleans are written as the PDF keywords true and false.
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

      // Raw bytes go to the stream one WriteByte call at a time, bypassing Format and Unicode.
      while (i < n)
      {
        _stream.WriteByte(buffer[i]);
        i++;
      }
    }

    public void WriteUnchecked(IOutputStream stream)
    {
      byte[] buffer = stream.Buffer;
      int n = stream.Size;

      // Copies the source's first Size bytes raw.
      for (int i = 0; i < n; i++)
        _stream.WriteByte(buffer[i]);
    }

    public void Clear()
    {
      try
      {
        // Truncates the stream to zero length. A stream that cannot be resized, or a null one, is
        // left as it was because the exception is swallowed.
        _stream.SetLength(0);
      }
      catch
      {
      }
    }
  }
}
