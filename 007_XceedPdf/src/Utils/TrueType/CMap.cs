/*
 * Reads a TrueType cmap table: a header with version and subtable count, then one record per
 * encoding subtable giving platform, encoding and an offset from the table start. The first
 * Macintosh (platform 1) subtable in format 0 is kept as Mac and the first Microsoft (platform 3)
 * subtable as Win; the rest are skipped. After each subtable the position returns to the record
 * list so the next record is read in sequence.
 */
using System;

using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType {
  public class CMap {
    #region Private members
    private ushort _version;
    private ushort _numEncTabs;
    private CMapFormat0 _mac;
    private CMapFormat4 _win;
    #endregion

    public CMap() {
      //  properties
      _version = 0;
      _numEncTabs = 0;
      _mac = null;
      _win = null;
    }

    public ushort Version {
      get { return _version; }
      set { _version = value; }
    }

    public ushort NumEncTabs {
      get { return _numEncTabs; }
      set { _numEncTabs = value; }
    }

    public CMapFormat0 Mac {
      get { return _mac; }
      set { _mac = value; }
    }

    public CMapFormat4 Win {
      get { return _win; }
      set { _win = value; }
    }

    public void Load(InputStream stream) {
      // save start of directory
      int start = stream.Position;
      _version = stream.ReadUnsignedShort();
      _numEncTabs = stream.ReadUnsignedShort();
      for (int i = 0; i < _numEncTabs; i++) {
        ushort platformId = stream.ReadUnsignedShort();
        ushort encodingId = stream.ReadUnsignedShort();
        uint subTable = stream.ReadUnsignedInt();
        int cursor = stream.Position;
        stream.Position = start + (int)subTable;
        switch (platformId) {
          case 1:
            // Peeks at the format word. The position is then reset, so CMapFormat0.Load reads the
            // format again itself.
            if (_mac == null && stream.ReadUnsignedShort() == 0) {
              stream.Position = start + (int)subTable;
              _mac = new CMapFormat0();
              _mac.Load(stream);
            }
            break;
          case 3:
            if (_win == null) {
              _win = new CMapFormat4();
              // The encoding id comes from the record, not from the subtable, so it is set before
              // Load.
              _win.EncodingId = encodingId;
              _win.Load(stream);
            }
            break;
        }
        stream.Position = cursor;
      }
    }
  }

  public class CMapFormat0 {
    #region Private members
    private ushort _format;
    private ushort _length;
    private ushort _version;
    private byte[] _glyphIdArray;
    #endregion

    public CMapFormat0() {
      // properties
      _format = 0;
      _length = 0;
      _version = 0;
      _glyphIdArray = null;
    }

    public ushort Format {
      get { return _format; }
      set { _format = value; }
    }

    public ushort Length {
      get { return _length; }
      set { _length = value; }
    }

    public ushort Version {
      get { return _version; }
      set { _version = value; }
    }

    public byte[] GlyphIdArray {
      get { return _glyphIdArray; }
      set { _glyphIdArray = value; }
    }

    public void Load(InputStream stream) {
      // Format 0 layout: format, length and version words, followed by 256 one-byte glyph ids, one
      // for each char code from 0 to 255.
      _format = stream.ReadUnsignedShort();
      _length = stream.ReadUnsignedShort();
      _version = stream.ReadUnsignedShort();
      _glyphIdArray = stream.ReadBlock(256);      
    }
  }
}
