namespace Xceed.Pdf.Utils.RTF
{
  using System;

  using Xceed.Pdf.Utils.Collections;
  using Xceed.Pdf.Utils.RTF.Color;
  using Xceed.Pdf.Utils.RTF.Font;
  using Xceed.Pdf.Utils.RTF.Info;
  using Xceed.Pdf.Utils.RTF.Keywords;
  using Xceed.Pdf.Utils.RTF.State;
  using Xceed.Pdf.Utils.Text;

  using Encoding=Xceed.Pdf.Utils.RTF.Utils.Encoding;

  /// <summary>
  /// Construct with a readable stream and a callback, then call Read; the FontManager,
  /// ColorManager, Info and State properties expose what has been parsed so far, so the callback,
  /// which receives this reader in each call, can query them at every notification.
  /// </summary>
  public class Reader
  {
    /// <summary>
    /// Skip drops characters and every keyword except \bin while _skipCounter follows the nesting
    /// of the skipped groups; Default processes everything.
    /// </summary>
    private enum Mode
    {
      Default,
      Skip
    }

    /// <summary>
    /// Selects how Read treats the next bytes: Bin passes raw bytes for a \bin payload, Hex joins
    /// the next two digits into one byte after \', and Default reads them as text and control
    /// words.
    /// </summary>
    private enum Format
    {
      Default,
      Bin,
      Hex
    }

    /// <summary>
    /// Builds the shared encoding and keyword tables once, before any Reader is created, so every
    /// instance reads from the same static objects.
    /// </summary>
    static Reader()
    {
      InitEncodings();
      InitKeywords();
    }

    /// <summary>
    /// The reader starts outside any group with a fresh State marked as changed, no picture stream,
    /// and a charset equal to EASTEUROPE_CHARSET, which makes TranslateChar leave characters
    /// unmapped until a font table or \f changes it.
    /// </summary>
    public Reader( System.IO.Stream stream, ICallback callback )
    {
      _stream=stream;
      _callback=callback;

      // Look-back window for ReadChar and UnreadChar; it keeps only the last _bufferCapacity bytes
      // read from the stream.
      _buffer=new ByteList();
      // Twenty-five bytes of history is more than UnreadChar needs, since ReadKeyword steps back
      // by at most one byte.
      _bufferCapacity=25;
      _bufferPos=0;
      _format=Format.Default;
      _mode=Mode.Default;
      _groupCounter=0;
      _unicodeCounter=0;
      _binaryCounter=0;
      _marked=false;

      // Each { pushes a State here and each } pops one, so the stack depth follows brace nesting.
      _states=new Stack();

      _state=new State.State();
      _state.Changed=true;

      _ms=null;
      _pictureWidth=0;
      _pictureHeight=0;
      // Charset used by TranslateChar; it is replaced by the default font's charset when the font
      // table closes and by the charset of any font later selected with \f.
      _charset=EASTEUROPE_CHARSET;

      _fontManager=new FontManager();
      _colorManager=new ColorManager();
      _info=new Info.Info();
    }


    /// <summary>
    /// Maps charset numbers, as read from \fcharset, to Encoding objects that TranslateChar applies
    /// to text; a charset with no entry here is left untranslated.
    /// </summary>
    private static void InitEncodings()
    {
      _encodings=new Hash();

      _encodings.Add( 161, new Encoding( 1253 ) );
      _encodings.Add( 162, new Encoding( 1254 ) );
      _encodings.Add( 177, new Encoding( 862 ) );
      _encodings.Add( 178, new Encoding( 710 ) );
      _encodings.Add( 179, new Encoding( 710 ) );
      _encodings.Add( 186, new Encoding( 1257 ) );
      _encodings.Add( 204, new Encoding( 1251 ) );
      _encodings.Add( 254, new Encoding( 437 ) );
    }


    /// <summary>
    /// Registers every control word the reader recognizes, keyed by its name without the backslash;
    /// a name missing from this table is treated as unknown by ProcessKeyword. The keyword objects
    /// are mutable and shared across all readers, because ProcessKeyword writes ValueKeyword.Value
    /// and ToggleKeyword.Active on them while parsing.
    /// </summary>
    private static void InitKeywords()
    {
      _keywords=new System.Collections.Hashtable( 500 );

      // The keyword class decides the handling: DestinationKeyword redirects where characters go,
      // ValueKeyword carries a numeric parameter, FlagKeyword and SymbolKeyword act on their own,
      // and ToggleKeyword switches a property on or off.
      _keywords.Add( "rtf", new DestinationKeyword( RTF, Target.Default ) );
      _keywords.Add( "bin", new ValueKeyword( BIN, Target.Format ) );
      // \* only sets _marked, which makes the next keyword, if it is unknown, start skipping its
      // whole group.
      _keywords.Add( "*", new SymbolKeyword( SPECIALCHAR, Target.Symbol ) );
      // \' switches Read into Hex format so the next two characters are parsed as one byte value.
      _keywords.Add( "'", new SymbolKeyword( HEX, Target.Symbol ) );
      _keywords.Add( "-", new SymbolKeyword( OPTIONALHYPHEN, Target.Symbol ) );
      _keywords.Add( ":", new SymbolKeyword( COLON, Target.Symbol ) );
      _keywords.Add( "\\", new SymbolKeyword( BACKSLASH, Target.Symbol ) );
      _keywords.Add( "_", new SymbolKeyword( NONBREAKINGHYPHEN, Target.Symbol ) );
      _keywords.Add( "{", new SymbolKeyword( OPENBRACE, Target.Symbol ) );
      _keywords.Add( "|", new SymbolKeyword( LINEBREAK, Target.Symbol ) );
      _keywords.Add( "}", new SymbolKeyword( CLOSEBRACE, Target.Symbol ) );
      _keywords.Add( "~", new SymbolKeyword( NONBREAKINGSPACE, Target.Symbol ) );
      _keywords.Add( "line", new SymbolKeyword( LINE, Target.Symbol ) );
      _keywords.Add( "lquote", new SymbolKeyword( LQUOTE, Target.Symbol ) );
      _keywords.Add( "rquote", new SymbolKeyword( RQUOTE, Target.Symbol ) );
      _keywords.Add( "ldblquote", new SymbolKeyword( LDBLQUOTE, Target.Symbol ) );
      _keywords.Add( "rdblquote", new SymbolKeyword( RDBLQUOTE, Target.Symbol ) );
      _keywords.Add( "tab", new SymbolKeyword( TAB, Target.Symbol ) );
      _keywords.Add( "emdash", new SymbolKeyword( EMDASH, Target.Symbol ) );
      _keywords.Add( "endash", new SymbolKeyword( ENDASH, Target.Symbol ) );
      _keywords.Add( "emspace", new SymbolKeyword( EMSPACE, Target.Symbol ) );
      _keywords.Add( "enspace", new SymbolKeyword( ENSPACE, Target.Symbol ) );
      _keywords.Add( "qmspace", new SymbolKeyword( QMSPACE, Target.Symbol ) );
      _keywords.Add( "bullet", new SymbolKeyword( BULLET, Target.Symbol ) );

      _keywords.Add( "upr", new DestinationKeyword( UPR, Target.Unicode ) );
      _keywords.Add( "ud", new DestinationKeyword( UD, Target.Unicode ) );
      _keywords.Add( "u", new ValueKeyword( CHARU, Target.Unicode, 0 ) );
      _keywords.Add( "uc", new ValueKeyword( UC, Target.Unicode, 1 ) );

      // \f means a new font entry while inside the font table, and a font selection elsewhere;
      // ProcessFontTable decides which by the current destination.
      _keywords.Add( "fonttbl", new DestinationKeyword( FONTTBL, Target.FontTable ) );
      _keywords.Add( "f", new ValueKeyword( FONTINDEX, Target.FontTable, 0 ) );
      _keywords.Add( "fnil", new FlagKeyword( FNIL, Target.FontTable ) );
      _keywords.Add( "froman", new FlagKeyword( FROMAN, Target.FontTable ) );
      _keywords.Add( "fswiss", new FlagKeyword( FSWISS, Target.FontTable ) );
      _keywords.Add( "fmodern", new FlagKeyword( FMODERN, Target.FontTable ) );
      _keywords.Add( "fscript", new FlagKeyword( FSCRIPT, Target.FontTable ) );
      _keywords.Add( "fdecor", new FlagKeyword( FDECOR, Target.FontTable ) );
      _keywords.Add( "ftech", new FlagKeyword( FTECH, Target.FontTable ) );
      _keywords.Add( "fbidi", new FlagKeyword( FBIDI, Target.FontTable ) );
      _keywords.Add( "fcharset", new ValueKeyword( FCHARSET, Target.FontTable, 1 ) );
      _keywords.Add( "deff", new ValueKeyword( DEFF, Target.FontTable, -1 ) );

      // \colortbl itself creates the first color entry, and each ';' inside the table adds the
      // next, so color indexes line up with \cf and \cb values.
      _keywords.Add( "colortbl", new DestinationKeyword( COLORTBL, Target.ColorTable ) );
      _keywords.Add( "red", new ValueKeyword( RED, Target.ColorTable, 0 ) );
      _keywords.Add( "green", new ValueKeyword( GREEN, Target.ColorTable, 0 ) );
      _keywords.Add( "blue", new ValueKeyword( BLUE, Target.ColorTable, 0 ) );

      _keywords.Add( "info", new DestinationKeyword( INFO, Target.InfoGroup ) );
      _keywords.Add( "title", new DestinationKeyword( TITLE, Target.InfoGroup ) );
      _keywords.Add( "subject", new DestinationKeyword( SUBJECT, Target.InfoGroup ) );
      _keywords.Add( "author", new DestinationKeyword( AUTHOR, Target.InfoGroup ) );
      _keywords.Add( "manager", new DestinationKeyword( MANAGER, Target.InfoGroup ) );
      _keywords.Add( "company", new DestinationKeyword( COMPANY, Target.InfoGroup ) );
      _keywords.Add( "operator", new DestinationKeyword( OPERATOR, Target.InfoGroup ) );
      _keywords.Add( "category", new DestinationKeyword( CATEGORY, Target.InfoGroup ) );
      _keywords.Add( "keywords", new DestinationKeyword( KEYWORDS, Target.InfoGroup ) );

      // Document-level page settings; each also copies its value into the current section
      // properties, as ProcessDocumentProperties shows.
      _keywords.Add( "deftab", new ValueKeyword( DEFTAB, Target.DocumentProperties, 720 ) );
      _keywords.Add( "paperw", new ValueKeyword( PAPERW, Target.DocumentProperties, 12240 ) );
      _keywords.Add( "paperh", new ValueKeyword( PAPERH, Target.DocumentProperties, 15840 ) );
      _keywords.Add( "margl", new ValueKeyword( MARGL, Target.DocumentProperties, 1800 ) );
      _keywords.Add( "margt", new ValueKeyword( MARGT, Target.DocumentProperties, 1440 ) );
      _keywords.Add( "margr", new ValueKeyword( MARGR, Target.DocumentProperties, 1800 ) );
      _keywords.Add( "margb", new ValueKeyword( MARGB, Target.DocumentProperties, 1440 ) );
      _keywords.Add( "landscape", new FlagKeyword( LANDSCAPE, Target.DocumentProperties ) );

      // \sect, \par, \row and \cell produce no state change here; their handlers forward them to
      // the callback as structure events.
      _keywords.Add( "sect", new SymbolKeyword( SECT, Target.SectionProperties ) );
      _keywords.Add( "sectd", new FlagKeyword( SECTD, Target.SectionProperties ) );
      _keywords.Add( "pgwsxn", new ValueKeyword( PGWSXN, Target.SectionProperties, 12240 ) );
      _keywords.Add( "pghsxn", new ValueKeyword( PGHSXN, Target.SectionProperties, 15840 ) );
      _keywords.Add( "marglsxn", new ValueKeyword( MARGLSXN, Target.SectionProperties, 1800 ) );
      _keywords.Add( "margtsxn", new ValueKeyword( MARGTSXN, Target.SectionProperties, 1440 ) );
      _keywords.Add( "margrsxn", new ValueKeyword( MARGRSXN, Target.SectionProperties, 1800 ) );
      _keywords.Add( "margbsxn", new ValueKeyword( MARGBSXN, Target.SectionProperties, 1440 ) );
      _keywords.Add( "lndscpsxn", new FlagKeyword( LNDSCPSXN, Target.SectionProperties ) );

      _keywords.Add( "par", new SymbolKeyword( PAR, Target.ParagraphProperties ) );
      _keywords.Add( "pard", new FlagKeyword( PARD, Target.ParagraphProperties ) );
      _keywords.Add( "intbl", new FlagKeyword( INTBL, Target.ParagraphProperties ) );

      _keywords.Add( "qc", new FlagKeyword( QC, Target.ParagraphProperties ) );
      _keywords.Add( "qj", new FlagKeyword( QJ, Target.ParagraphProperties ) );
      _keywords.Add( "ql", new FlagKeyword( QL, Target.ParagraphProperties ) );
      _keywords.Add( "qr", new FlagKeyword( QR, Target.ParagraphProperties ) );
      _keywords.Add( "qd", new FlagKeyword( QD, Target.ParagraphProperties ) );
      _keywords.Add( "li", new ValueKeyword( LI, Target.ParagraphProperties, 0 ) );
      _keywords.Add( "fi", new ValueKeyword( FI, Target.ParagraphProperties, 0 ) );
      _keywords.Add( "ri", new ValueKeyword( RI, Target.ParagraphProperties, 0 ) );

      _keywords.Add( "row", new SymbolKeyword( ROW, Target.TableProperties ) );
      _keywords.Add( "cell", new SymbolKeyword( CELL, Target.TableProperties ) );

      _keywords.Add( "plain", new FlagKeyword( PLAIN, Target.CharacterProperties ) );
      // Toggle keywords turn on when given no number or a nonzero one, and off when given 0, so
      // \b0 clears bold.
      _keywords.Add( "b", new ToggleKeyword( BOLD, Target.CharacterProperties, false ) );
      _keywords.Add( "caps", new ToggleKeyword( CAPITAL, Target.CharacterProperties, false ) );
      _keywords.Add( "cb", new ValueKeyword( CB, Target.CharacterProperties, -1 ) );
      _keywords.Add( "cf", new ValueKeyword( CF, Target.CharacterProperties, -1 ) );
      _keywords.Add( "fs", new ValueKeyword( FS, Target.CharacterProperties, -1 ) );
      _keywords.Add( "i", new ToggleKeyword( ITALIC, Target.CharacterProperties, false ) );
      _keywords.Add( "sub", new FlagKeyword( SUB, Target.CharacterProperties ) );
      _keywords.Add( "super", new FlagKeyword( SUPER, Target.CharacterProperties ) );
      _keywords.Add( "ul", new ToggleKeyword( UNDERLINE, Target.CharacterProperties, false ) );
      _keywords.Add( "ulnone", new FlagKeyword( ULNONE, Target.CharacterProperties ) );

      // \field only sets the destination, whose characters are dropped; \fldrslt is the one part
      // of a field whose text reaches the callback, while \fldinst is among the skipped
      // destinations below.
      _keywords.Add( "field", new DestinationKeyword( FIELD, Target.Field ) );
      _keywords.Add( "fldrslt", new DestinationKeyword( FLDRSLT, Target.Field ) );

      // \shppict starts Skip mode with a zero count, so the first nested group opened after it is
      // dropped; \pict opens a memory stream that collects the picture bytes.
      _keywords.Add( "shppict", new DestinationKeyword( SHPPICT, Target.Image ) );
      _keywords.Add( "pict", new DestinationKeyword( PICT, Target.Image ) );
      _keywords.Add( "wmetafile", new ValueKeyword( WMETAFILE, Target.Image, 1 ) );
      _keywords.Add( "picw", new ValueKeyword( PICW, Target.Image, 0 ) );
      _keywords.Add( "pich", new ValueKeyword( PICH, Target.Image, 0 ) );

      // Every skipped destination shares the IGNORED symbol; ProcessChar has no case for it, so
      // text inside these groups is dropped, while keywords inside them are still processed and
      // their state changes last until the group's closing brace.
      _keywords.Add( "aftncn", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "aftnsep", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "aftnsepc", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "annotation", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atnauthor", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atndate", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atnicn", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atnid", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atnparent", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atnref", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atntime", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atrfend", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "atrfstart", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "background", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "bkmkend", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "bkmkstart", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "buptim", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "comment", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "creatim", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "datafield", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "do", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "doccomm", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "docvar", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "dptxbxtext", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "falt", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "fchars", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffdeftext", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffentrymcr", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffexitmcr", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffformat", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffhelptext", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffname", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ffstattext", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "file", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "filetbl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "fldinst", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "fldtype", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "fname", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "fontemb", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "fontfile", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "footer", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "footerf", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "footerl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "footnote", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "formfield", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ftncn", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ftnsep", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "ftnsepc", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "g", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "gcw", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "generator", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "gridtbl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "header", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "headerf", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "headerl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "htmltag", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "keycode", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "lchars", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "levelnumbers", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "listname", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "listtext", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "mhtmltag", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "nesttableprops", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "nextfile", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "nonesttables", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "objalias", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "objclass", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "objdata", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "object", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "objname", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "objsect", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "objtime", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "oldcprops", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "oldpprops", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "oldsprops", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "oldtprops", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "panose", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pgp", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pgptbl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "picprop", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pn", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pnseclvl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pntext", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pntxta", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pntxtb", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "printim", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "private", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pwd", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "pxe", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "result", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "revtbl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "revtim", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "rsidtbl", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "rxe", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "stylesheet", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "tc", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "template", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "txe", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "urtf", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "userprops", new DestinationKeyword( IGNORED, Target.Skip ) );
      _keywords.Add( "xe", new DestinationKeyword( IGNORED, Target.Skip ) );
    }


    /// <summary>
    /// Fonts collected from the font table; they are looked up by index when the table closes and
    /// whenever \f selects a font.
    /// </summary>
    public Font.FontManager FontManager
    {
      get { return _fontManager; }
    }

    public Color.ColorManager ColorManager
    {
      get { return _colorManager; }
    }

    public Info.Info Info
    {
      get { return _info; }
    }

    public State.State State
    {
      get { return _state; }
    }


    /// <summary>
    /// Returns the next byte, or -1 at end of stream. It replays bytes from the look-back buffer
    /// first, after UnreadChar, and only then reads a new byte from the stream and appends it to
    /// the buffer.
    /// </summary>
    private int ReadChar()
    {
      int ch=-1;

      // _bufferPos below the buffer size means UnreadChar stepped back, so the stored byte is
      // returned again instead of reading the stream.
      if ( _bufferPos<_buffer.Size )
      {
        ch=_buffer[ _bufferPos ];
        _bufferPos++;
      }
      else
      {
        ch=_stream.ReadByte();
        if ( ch!=-1 )
        {
          // While the buffer is filling, the position advances with each new byte so that it stays
          // equal to the buffer size.
          if ( _bufferPos<_bufferCapacity )
          {
            _buffer.Add( (byte)ch );
            _bufferPos++;
          }
          else
          {
            // Once full, the oldest byte is dropped and the new one appended, leaving the size and
            // position both at capacity; for example, with 25 bytes stored and the position at 25,
            // a new byte shifts the window and the position stays 25.
            _buffer.Remove( 0 );
            _buffer.Add( (byte)ch );
          }
        }
      }

      return ch;
    }


    /// <summary>
    /// Steps back one byte so the next ReadChar returns it again from the buffer; the position is
    /// clamped at zero, so an unread at the very start has no effect.
    /// </summary>
    private void UnreadChar()
    {
      _bufferPos--;
      if ( _bufferPos<0 )
        _bufferPos=0;
    }


    /// <summary>
    /// Drives the whole parse: StartDocument is called first and EndDocument only when the stream
    /// runs out. Parsing stops early, without EndDocument, when a } closes more groups than were
    /// opened or when ReadKeyword reports a malformed control word.
    /// </summary>
    public void Read()
    {
      _callback.StartDocument( this );

      byte bin=0;
      int binCount=0;

      while ( true )
      {
        // The group counter drops below zero only after an unmatched closing brace.
        if ( _groupCounter<0 )
          return;

        int ch=ReadChar();
        if ( ch==-1 )
          break;

        // During a \bin payload every byte, braces and backslashes included, is data, so it goes
        // straight to ProcessChar, which counts it down.
        if ( _format==Format.Bin )
        {
          ProcessChar( (byte)ch );
        }
        else
        {
          switch ( ch )
          {
            // Line breaks in the source are not content; a line break in the text only comes from
            // \line.
            case '\n':
            case '\r':
              break;

            case '{':
              PushState();
              break;

            case '}':
              PopState();
              break;

            // ReadKeyword returns false on end of stream right after a backslash or on a '-' not
            // followed by digits.
            case '\\':
              if ( !ReadKeyword() )
                return;
              break;

            default:
              // Characters after \' and every character inside a picture are hex digits, not text,
              // so they take the hex path below.
              if ( _format==Format.Default && _state.Destination!=PICT )
              {
                ProcessChar( (byte)ch );
              }
              else
              {
                // Each digit shifts the byte left by four bits and adds its value; for \'e9, 'e'
                // gives 14 and then '9' gives 14*16+9=233, which is passed on as one byte.
                binCount++;
                bin<<=4;

                if ( ch>='0' && ch<='9' )
                  bin+=(byte)( ch-'0' );
                if ( ch>='a' && ch<='f' )
                  bin+=(byte)( ch-'a'+10 );
                if ( ch>='A' && ch<='F' )
                  bin+=(byte)( ch-'A'+10 );

                // After two digits the byte is complete; the format returns to Default, so \'
                // covers exactly one byte while a picture keeps decoding pairs because its
                // destination stays PICT.
                if ( binCount==2 )
                {
                  ProcessChar( bin );
                  _format=Format.Default;
                  bin=0;
                  binCount=0;
                }
              }

              break;
          }
        }
      }

      _callback.EndDocument( this );
    }


    /// <summary>
    /// Opens a group: a new State whose Value is set from the current state is pushed, and PopState
    /// makes that pushed object current again at the matching }.
    /// </summary>
    private void PushState()
    {
      State.State state=new State.State();
      state.Value=_state;
      _states.Push( state );

      // A brace ends any pending \' hex read, so a group always starts in Default format.
      _format=Format.Default;

      _groupCounter++;

      // Inside a skipped region each nested { deepens the skip count so that only the matching }
      // ends skipping.
      if ( _mode.Equals( Mode.Skip ) )
      {
        _skipCounter++;
      }
    }


    /// <summary>
    /// Closes a group by restoring the State pushed by PushState. When the group ended a
    /// destination, detected by comparing the destination before and after the pop, it finishes
    /// that destination: it settles the default charset after the font table, reports the info
    /// group, or builds and reports the picture.
    /// </summary>
    private void PopState()
    {
      // The destination is saved before the pop because afterwards _state reflects the enclosing
      // group.
      int destination=_state.Destination;

      // An extra } with nothing on the stack keeps the current state, and the counter going
      // negative then makes Read stop.
      if ( _states.Size>0 )
      {
        _state=(State.State)_states.Pop();
        _state.Changed=true;
      }

      _groupCounter--;

      // While skipping, closing braces only count down; when the count reaches 0 normal parsing
      // resumes, and no destination-end work is done for the skipped groups. For {\*\foo {x} y},
      // the count is 1 after \foo, 2 after the inner {, 1 after its }, and 0 after the last }.
      if ( _mode.Equals( Mode.Skip ) )
      {
        _skipCounter--;
        if ( _skipCounter==0 )
          _mode=Mode.Default;
        return;
      }
      else
      {
        // Nested groups inside a destination, such as each font entry inside the font table, end
        // with the same destination on both sides and trigger nothing.
        if ( destination!=_state.Destination )
        {
          switch ( destination )
          {
            // The font lookup is rebuilt once the table is complete, and the charset of the font
            // chosen by \deff becomes the one used for text until \f selects another.
            case FONTTBL:
              _fontManager.Fonts.UpdateHash();
              Font.Font font=_fontManager.Fonts.HashItem( _fontManager.DefaultIndex );
              if ( font!=null )
                _charset=font.Charset;
              break;

            // Only the end of the whole \info group reports, after all its title, author and other
            // strings have been collected into _info.
            case INFO:
              _callback.ProcessInfo( this, _info );
              break;

            // The collected bytes are read back from the start to build a System.Drawing.Image,
            // which is reported with the \picw and \pich values.
            case PICT:
              _ms.Position=0;
              System.Drawing.Image image=System.Drawing.Image.FromStream( _ms );
              _ms.Close();
              _callback.ProcessImage( this, image, _pictureWidth, _pictureHeight );
              break;
          }
        }
      }
    }


    private void ChangeDestination( int destination )
    {
      switch ( destination )
      {
        case UPR:
        case UD:
          return;
      }

      _state.Destination=destination;
    }


    /// <summary>
    /// Reads the control word after a backslash and passes it to ProcessKeyword. A run of letters
    /// forms the name and an optional signed number follows; a non-letter is a one-character symbol
    /// such as \' or \{. For \fs24 followed by a space, name is fs, value is 24 and the space is
    /// consumed. Returns false only on end of stream right after the backslash or after a '-', or
    /// on a '-' not followed by a digit.
    /// </summary>
    private bool ReadKeyword()
    {
      StringBuffer stringBuffer=null;
      stringBuffer=new StringBuffer( 30 );

      string name=null;

      int ch=ReadChar();
      if ( ch==-1 )
        return false;

      // The check is on the byte cast to a char, so a letter starts a named control word and
      // anything else is a single-character symbol.
      if ( Char.IsLetter( (char)ch ) )
      {
        while ( Char.IsLetter( (char)ch ) )
        {
          stringBuffer.Add( (char)ch );
          ch=ReadChar();
          // End of stream in the middle of a name still processes the name, and the next ReadChar
          // in Read then ends the parse.
          if ( ch==-1 )
          {
            name=stringBuffer.ToString();
            ProcessKeyword( name, 0, false );
            return true;
          }
        }

        name=stringBuffer.ToString();
        stringBuffer.Clear();

        string text=null;
        int value=0;

        bool minus=false;
        // A minus sign must be followed by digits; \fi-360 yields a value of -360.
        if ( ch=='-' )
        {
          minus=true;
          ch=ReadChar();
          if ( ch==-1 )
            return false;
        }

        if ( Char.IsDigit( (char)ch ) )
        {
          while ( ch!=-1 && Char.IsDigit( (char)ch ) )
          {
            stringBuffer.Add( (char)ch );
            ch=ReadChar();
          }

          text=stringBuffer.ToString();
          // Convert.ToInt32 throws OverflowException when the digits exceed the int range.
          value=Convert.ToInt32( text );
          if ( minus )
            value=-value;

          ProcessKeyword( name, value, true );
        }
        else
        {
          // A dangling minus, as in \foo- followed by a letter, is reported as a malformed
          // keyword.
          if ( minus )
            return false;

          ProcessKeyword( name, 0, false );
        }

        // A single space delimiter belongs to the control word and is consumed; any other
        // delimiter, such as the backslash in \b0\i, is pushed back so Read sees it.
        if ( ch!=' ' )
          UnreadChar();

        return true;
      }

      // Symbol control words are exactly one character and take no parameter or delimiter.
      stringBuffer.Add( (char)ch );
      name=stringBuffer.ToString();
      ProcessKeyword( name, 0, false );

      return true;
    }


    /// <summary>
    /// Looks up the keyword, applies its parameter to the shared keyword object, switches the
    /// destination for destination keywords, and routes the keyword to the handler for its Target.
    /// A keyword without a number does not reset a ValueKeyword, so its Value stays at the
    /// constructor default or the last value assigned to that shared object.
    /// </summary>
    private void ProcessKeyword( string name, int value, bool assigned )
    {
      Keyword keyword=(Keyword)_keywords[ name ];

      // Unknown keywords are ignored, unless they directly follow \*, in which case the rest of
      // the current group is skipped, with the count starting at 1 for that group.
      if ( keyword==null )
      {
        if ( _marked )
        {
          _mode=Mode.Skip;
          _skipCounter=1;
          _marked=false;
        }

        return;
      }

      // Any known keyword consumes a pending \*, so \*\keyword with a recognized name is processed
      // normally.
      _marked=false;

      // While skipping, only \bin is still handled, so its raw payload is counted off as data
      // instead of being parsed for braces and backslashes; every other keyword is dropped.
      if ( _mode==Mode.Skip )
      {
        if ( keyword.Target==Target.Format )
          ProcessFormat( keyword );
        else
          return;
      }

      // The parameter is stored before dispatch so the handlers can read it from the keyword
      // object: for example, \b0 leaves Active false and \b2 sets it true.
      if ( assigned )
      {
        if ( keyword is ValueKeyword )
          ( (ValueKeyword)keyword ).Value=value;
        if ( keyword is ToggleKeyword )
        {
          if ( value!=0 )
            ( (ToggleKeyword)keyword ).Active=true;
          else
            ( (ToggleKeyword)keyword ).Active=false;
        }
      }
      else if ( keyword is ToggleKeyword )
      {
        ( (ToggleKeyword)keyword ).Active=true;
      }

      // The destination is switched before the handler runs, so handlers such as ProcessFontTable
      // already see the new destination.
      if ( keyword is DestinationKeyword )
        ChangeDestination( keyword.Symbol );

      switch ( keyword.Target )
      {
        case Target.Default:
          ProcessDefault( keyword );
          break;

        case Target.Format:
          ProcessFormat( keyword );
          break;

        case Target.Symbol:
          ProcessSymbol( keyword );
          break;

        case Target.Unicode:
          ProcessUnicode( keyword );
          break;

        case Target.FontTable:
          ProcessFontTable( keyword );
          break;

        case Target.ColorTable:
          ProcessColorTable( keyword );
          break;

        case Target.InfoGroup:
          ProcessInfoGroup( keyword );
          break;

        case Target.DocumentProperties:
          ProcessDocumentProperties( keyword );
          break;

        case Target.SectionProperties:
          ProcessSectionProperties( keyword );
          break;

        case Target.ParagraphProperties:
          ProcessParagraphProperties( keyword );
          break;

        case Target.TableProperties:
          ProcessTableProperties( keyword );
          break;

        case Target.CharacterProperties:
          ProcessCharacterProperties( keyword );
          break;

        case Target.Field:
          ProcessField( keyword );
          break;

        case Target.Image:
          ProcessImage( keyword );
          break;
      }
    }


    private void ProcessDefault( Keyword keyword )
    {
    }

    /// <summary>
    /// \bin puts Read into Bin format for the number of bytes given as the keyword's value;
    /// ProcessChar counts them down and returns to Default.
    /// </summary>
    private void ProcessFormat( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        case BIN:
          _format=Format.Bin;
          _binaryCounter=( (ValueKeyword)keyword ).Value;
          break;
      }
    }


    /// <summary>
    /// Turns symbol keywords into characters for ProcessChar, or into format changes; several
    /// symbols have no case body and produce nothing.
    /// </summary>
    private void ProcessSymbol( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        // Sets the mark that ProcessKeyword checks on the next keyword.
        case SPECIALCHAR:
          _marked=true;
          break;

        // Read then reads the next two characters as one hex byte.
        case HEX:
          _format=Format.Hex;
          break;

        case OPTIONALHYPHEN:
        case COLON:
          break;

        case BACKSLASH:
          ProcessChar( (byte)'\\' );
          break;

        case NONBREAKINGHYPHEN:
          break;

        case OPENBRACE:
          ProcessChar( (byte)'{' );
          break;

        case LINEBREAK:
          break;

        case CLOSEBRACE:
          ProcessChar( (byte)'}' );
          break;

        case NONBREAKINGSPACE:
          break;

        // \line emits a carriage return into the character stream, while raw line breaks in the
        // source are dropped by Read.
        case LINE:
          ProcessChar( '\r' );
          break;

        case LQUOTE:
          ProcessChar( '\'' );
          break;

        case RQUOTE:
          ProcessChar( '\'' );
          break;

        case LDBLQUOTE:
          ProcessChar( '"' );
          break;

        case RDBLQUOTE:
          ProcessChar( '"' );
          break;

        case TAB:
          ProcessChar( '\t' );
          break;

        case EMDASH:
          ProcessChar( '-' );
          break;

        case ENDASH:
          ProcessChar( '-' );
          break;

        case EMSPACE:
        case ENSPACE:
        case QMSPACE:
          ProcessChar( ' ' );
          break;

        case BULLET:
          ProcessChar( '\u25CF' );
          break;
      }
    }


    private void ProcessUnicode( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        case UPR:
          _mode=Mode.Skip;
          _skipCounter=0;
          break;

        case CHARU:
          _unicodeCounter=_state.UnicodeCounter;
          ProcessChar( (char)( (ValueKeyword)keyword ).Value );
          break;
        case UC:
          _state.UnicodeCounter=( (ValueKeyword)keyword ).Value;
          break;
        case UD:
          break;
      }
    }


    /// <summary>
    /// Builds font entries while inside the font table: \f creates a font and makes it active, and
    /// the family and charset keywords update whichever font is active, doing nothing when none has
    /// been created yet.
    /// </summary>
    private void ProcessFontTable( Keyword keyword )
    {
      Font.Font font=_fontManager.ActiveFont;

      switch ( keyword.Symbol )
      {
        // Outside the font table \f selects a font for the text, which ProcessCharacterProperties
        // handles together with the charset change.
        case FONTINDEX:
          if ( _state.Destination==FONTTBL )
          {
            Font.Font f=new Font.Font();
            f.Index=( (ValueKeyword)keyword ).Value;
            _fontManager.Fonts.Add( f );
            _fontManager.ActiveFont=f;
          }
          else
          {
            ProcessCharacterProperties( keyword );
          }
          break;

        case FNIL:
          if ( font!=null )
            font.Family=FontFamily.Default;
          break;

        case FROMAN:
          if ( font!=null )
            font.Family=FontFamily.Roman;
          break;

        case FSWISS:
          if ( font!=null )
            font.Family=FontFamily.Swiss;
          break;

        case FMODERN:
          if ( font!=null )
            font.Family=FontFamily.Modern;
          break;

        case FSCRIPT:
          if ( font!=null )
            font.Family=FontFamily.Script;
          break;

        case FDECOR:
          if ( font!=null )
            font.Family=FontFamily.Decor;
          break;

        case FTECH:
          if ( font!=null )
            font.Family=FontFamily.Tech;
          break;

        case FBIDI:
          if ( font!=null )
            font.Family=FontFamily.Bidi;
          break;

        case FCHARSET:
          if ( font!=null )
            font.Charset=( (ValueKeyword)keyword ).Value;
          break;

        // Only the index is stored here; the font itself is looked up when the table's closing
        // brace reaches PopState.
        case DEFF:
          _fontManager.DefaultIndex=( (ValueKeyword)keyword ).Value;
          break;
      }
    }


    /// <summary>
    /// Fills the color table: component keywords write into the active color, cast to a byte, so
    /// 256 would wrap to 0. For {\colortbl;\red255\green0\blue0;} entry 0 is created by \colortbl,
    /// the first ';' creates entry 1, which receives the red value, and the last ';' creates entry
    /// 2, which stays untouched.
    /// </summary>
    private void ProcessColorTable( Keyword keyword )
    {
      Color.Color color=_colorManager.ActiveColor;

      switch ( keyword.Symbol )
      {
        case COLORTBL:
          Color.Color col=new Color.Color();
          _colorManager.Colors.Add( col );
          _colorManager.ActiveColor=col;
          break;

        case RED:
          if ( color!=null )
            color.Red=(byte)( (ValueKeyword)keyword ).Value;
          break;

        case GREEN:
          if ( color!=null )
            color.Green=(byte)( (ValueKeyword)keyword ).Value;
          break;

        case BLUE:
          if ( color!=null )
            color.Blue=(byte)( (ValueKeyword)keyword ).Value;
          break;
      }
    }


    private void ProcessInfoGroup( Keyword keyword )
    {
    }


    /// <summary>
    /// Each document-level setting is stored in the document properties and also copied into the
    /// section properties, both marked changed, so the current section follows the document until
    /// section keywords override it.
    /// </summary>
    private void ProcessDocumentProperties( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        case DEFTAB:
          _state.DocumentProperties.TabWidth=( (ValueKeyword)keyword ).Value;
          _state.DocumentProperties.Changed=true;
          break;

        case PAPERW:
          _state.DocumentProperties.PaperWidth=( (ValueKeyword)keyword ).Value;
          _state.DocumentProperties.Changed=true;

          _state.SectionProperties.PageWidth=_state.DocumentProperties.PaperWidth;
          _state.SectionProperties.Changed=true;
          break;

        case PAPERH:
          _state.DocumentProperties.PaperHeight=( (ValueKeyword)keyword ).Value;
          _state.DocumentProperties.Changed=true;

          _state.SectionProperties.PageHeight=_state.DocumentProperties.PaperHeight;
          _state.SectionProperties.Changed=true;
          break;

        case MARGL:
          _state.DocumentProperties.LeftMargin=( (ValueKeyword)keyword ).Value;
          _state.DocumentProperties.Changed=true;

          _state.SectionProperties.LeftMargin=_state.DocumentProperties.LeftMargin;
          _state.SectionProperties.Changed=true;
          break;

        case MARGT:
          _state.DocumentProperties.TopMargin=( (ValueKeyword)keyword ).Value;
          _state.DocumentProperties.Changed=true;

          _state.SectionProperties.TopMargin=_state.DocumentProperties.TopMargin;
          _state.SectionProperties.Changed=true;
          break;

        case MARGR:
          _state.DocumentProperties.RightMargin=( (ValueKeyword)keyword ).Value;
          _state.DocumentProperties.Changed=true;

          _state.SectionProperties.RightMargin=_state.DocumentProperties.RightMargin;
          _state.SectionProperties.Changed=true;
          break;

        case MARGB:
          _state.DocumentProperties.BottomMargin=( (ValueKeyword)keyword ).Value;
          _state.DocumentProperties.Changed=true;

          _state.SectionProperties.BottomMargin=_state.DocumentProperties.BottomMargin;
          _state.SectionProperties.Changed=true;
          break;

        case LANDSCAPE:
          _state.DocumentProperties.Landscape=true;
          _state.DocumentProperties.Changed=true;

          _state.SectionProperties.Landscape=_state.DocumentProperties.Landscape;
          _state.SectionProperties.Changed=true;
          break;
      }
    }


    /// <summary>
    /// Section keywords set the current section's page size, margins and orientation, and \sect is
    /// forwarded to the callback as a section break.
    /// </summary>
    private void ProcessSectionProperties( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        case SECT:
          _callback.ProcessKeyword( this, keyword );
          break;

        // \sectd resets the section to the document settings read so far, so its effect depends on
        // which document keywords came before it.
        case SECTD:
          _state.SectionProperties.PageWidth=_state.DocumentProperties.PaperWidth;
          _state.SectionProperties.PageHeight=_state.DocumentProperties.PaperHeight;
          _state.SectionProperties.LeftMargin=_state.DocumentProperties.LeftMargin;
          _state.SectionProperties.TopMargin=_state.DocumentProperties.TopMargin;
          _state.SectionProperties.RightMargin=_state.DocumentProperties.RightMargin;
          _state.SectionProperties.BottomMargin=_state.DocumentProperties.BottomMargin;
          _state.SectionProperties.Landscape=_state.DocumentProperties.Landscape;
          _state.SectionProperties.Changed=true;
          break;

        case PGWSXN:
          _state.SectionProperties.PageWidth=( (ValueKeyword)keyword ).Value;
          _state.SectionProperties.Changed=true;
          break;

        case PGHSXN:
          _state.SectionProperties.PageHeight=( (ValueKeyword)keyword ).Value;
          _state.SectionProperties.Changed=true;
          break;

        case MARGLSXN:
          _state.SectionProperties.LeftMargin=( (ValueKeyword)keyword ).Value;
          _state.SectionProperties.Changed=true;
          break;

        case MARGTSXN:
          _state.SectionProperties.TopMargin=( (ValueKeyword)keyword ).Value;
          _state.SectionProperties.Changed=true;
          break;

        case MARGRSXN:
          _state.SectionProperties.RightMargin=( (ValueKeyword)keyword ).Value;
          _state.SectionProperties.Changed=true;
          break;

        case MARGBSXN:
          _state.SectionProperties.BottomMargin=( (ValueKeyword)keyword ).Value;
          _state.SectionProperties.Changed=true;
          break;

        case LNDSCPSXN:
          _state.SectionProperties.Landscape=true;
          _state.SectionProperties.Changed=true;
          break;
      }
    }


    /// <summary>
    /// Row and cell ends carry no state here and are forwarded to the callback so it can lay out
    /// the table.
    /// </summary>
    private void ProcessTableProperties( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        case ROW:
          _callback.ProcessKeyword( this, keyword );
          break;

        case CELL:
          _callback.ProcessKeyword( this, keyword );
          break;
      }
    }

    /// <summary>
    /// Paragraph keywords update the current paragraph properties; \par is forwarded to the
    /// callback as the paragraph end.
    /// </summary>
    private void ProcessParagraphProperties( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        case PAR:
          _callback.ProcessKeyword( this, keyword );
          break;

        // \pard restores table membership, alignment and all three indents to their defaults in
        // one step.
        case PARD:
          _state.ParagraphProperties.InTable=false;
          _state.ParagraphProperties.Alignment=ParagraphAlignment.LeftAligned;
          _state.ParagraphProperties.FirstIndent=0;
          _state.ParagraphProperties.LeftIndent=0;
          _state.ParagraphProperties.RightIndent=0;
          _state.ParagraphProperties.Changed=true;
          break;

        case INTBL:
          _state.ParagraphProperties.InTable=true;
          _state.ParagraphProperties.Changed=true;
          break;

        case QC:
          _state.ParagraphProperties.Alignment=ParagraphAlignment.Centered;
          _state.ParagraphProperties.Changed=true;
          break;

        case QJ:
          _state.ParagraphProperties.Alignment=ParagraphAlignment.Justified;
          _state.ParagraphProperties.Changed=true;
          break;

        case QL:
          _state.ParagraphProperties.Alignment=ParagraphAlignment.LeftAligned;
          _state.ParagraphProperties.Changed=true;
          break;

        case QR:
          _state.ParagraphProperties.Alignment=ParagraphAlignment.RightAligned;
          _state.ParagraphProperties.Changed=true;
          break;

        case QD:
          _state.ParagraphProperties.Alignment=ParagraphAlignment.Distributed;
          _state.ParagraphProperties.Changed=true;
          break;

        case LI:
          _state.ParagraphProperties.LeftIndent=( (ValueKeyword)keyword ).Value;
          _state.ParagraphProperties.Changed=true;
          break;

        case FI:
          _state.ParagraphProperties.FirstIndent=( (ValueKeyword)keyword ).Value;
          _state.ParagraphProperties.Changed=true;
          break;

        case RI:
          _state.ParagraphProperties.RightIndent=( (ValueKeyword)keyword ).Value;
          _state.ParagraphProperties.Changed=true;
          break;
      }
    }


    /// <summary>
    /// Character keywords update the current character properties and mark them changed; toggles
    /// read Active and numeric ones read Value from the shared keyword object.
    /// </summary>
    private void ProcessCharacterProperties( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        // \plain clears every style flag and sets font, size and both colors to -1.
        case PLAIN:
          _state.CharacterProperties.Bold=false;
          _state.CharacterProperties.Italic=false;
          _state.CharacterProperties.Underline=false;
          _state.CharacterProperties.Capital=false;
          _state.CharacterProperties.Subscript=false;
          _state.CharacterProperties.Superscript=false;
          _state.CharacterProperties.FontIndex=-1;
          _state.CharacterProperties.FontSize=-1;
          _state.CharacterProperties.Color=-1;
          _state.CharacterProperties.BackColor=-1;
          _state.CharacterProperties.Changed=true;
          break;

        case BOLD:
          _state.CharacterProperties.Bold=( (ToggleKeyword)keyword ).Active;
          _state.CharacterProperties.Changed=true;
          break;

        case CAPITAL:
          _state.CharacterProperties.Capital=( (ToggleKeyword)keyword ).Active;
          _state.CharacterProperties.Changed=true;
          break;

        case CB:
          _state.CharacterProperties.BackColor=( (ValueKeyword)keyword ).Value;
          _state.CharacterProperties.Changed=true;
          break;

        case CF:
          _state.CharacterProperties.Color=( (ValueKeyword)keyword ).Value;
          _state.CharacterProperties.Changed=true;
          break;

        // Selecting a font also switches the charset used by TranslateChar, but only when a font
        // with that index is found.
        case FONTINDEX:
          _state.CharacterProperties.FontIndex=( (ValueKeyword)keyword ).Value;
          _state.CharacterProperties.Changed=true;

          Font.Font font=_fontManager.Fonts.HashItem( _state.CharacterProperties.FontIndex );
          if ( font!=null )
            _charset=font.Charset;
          break;

        case FS:
          _state.CharacterProperties.FontSize=( (ValueKeyword)keyword ).Value;
          _state.CharacterProperties.Changed=true;
          break;

        case ITALIC:
          _state.CharacterProperties.Italic=( (ToggleKeyword)keyword ).Active;
          _state.CharacterProperties.Changed=true;
          break;

        case NOSUBSUPER:
          _state.CharacterProperties.Subscript=false;
          _state.CharacterProperties.Superscript=false;
          _state.CharacterProperties.Changed=true;
          break;

        case SUB:
          _state.CharacterProperties.Subscript=true;
          _state.CharacterProperties.Changed=true;
          break;

        case SUPER:
          _state.CharacterProperties.Superscript=true;
          _state.CharacterProperties.Changed=true;
          break;

        case UNDERLINE:
          _state.CharacterProperties.Underline=( (ToggleKeyword)keyword ).Active;
          _state.CharacterProperties.Changed=true;
          break;

        case ULNONE:
          _state.CharacterProperties.Underline=false;
          _state.CharacterProperties.Changed=true;
          break;
      }
    }


    private void ProcessField( Keyword keyword )
    {
    }


    /// <summary>
    /// Image keywords: \pict opens the stream that ProcessChar fills with decoded bytes, and \picw
    /// and \pich are kept for the callback when the picture group closes.
    /// </summary>
    private void ProcessImage( Keyword keyword )
    {
      switch ( keyword.Symbol )
      {
        // A zero count means the first nested group after \shppict is skipped and its closing
        // brace ends skipping.
        case SHPPICT:
          _mode=Mode.Skip;
          _skipCounter=0;
          break;

        case PICT:
          _ms=new System.IO.MemoryStream();
          break;

        case PICW:
          _pictureWidth=( (ValueKeyword)keyword ).Value;
          break;

        case PICH:
          _pictureHeight=( (ValueKeyword)keyword ).Value;
          break;
      }
    }


    /// <summary>
    /// Prepares a text character for output: \caps uppercases it, and then the encoding for the
    /// current charset, if the table yields one, maps it.
    /// </summary>
    private char TranslateChar( char ch )
    {
      if ( State.CharacterProperties.Capital )
        ch=Char.ToUpper( ch );

      // The initial charset skips the table lookup and leaves characters as they are.
      if ( _charset!=EASTEUROPE_CHARSET )
      {
        Encoding encoding=(Encoding)_encodings.Value( _charset );
        if ( encoding!=null )
          ch=encoding.Encode( ch );
      }

      return ch;
    }


    private void ProcessChar( byte ch )
    {
      // When the counter reaches 0, Read returns to normal parsing for the next byte.
      if ( _format==Format.Bin )
      {
        _binaryCounter--;
        if ( _binaryCounter<=0 )
          _format=Format.Default;
      }

      if ( _unicodeCounter>0 )
        _unicodeCounter--;
      else
        ProcessChar( (char)ch );
    }


    /// <summary>
    /// Routes a character by the current destination; in Skip mode, or for a destination with no
    /// case here, the character is dropped.
    /// </summary>
    private void ProcessChar( char ch )
    {
      if ( !_mode.Equals( Mode.Skip ) )
      {
        switch ( _state.Destination )
        {
          // Body text and field results are translated and sent to the callback.
          case RTF:
          case FLDRSLT:
            ch=TranslateChar( ch );
            _callback.ProcessChar( this, ch );
            break;

          // Font names are handed to the active font, which is created by the preceding \f.
          case FONTTBL:
            Font.Font font=_fontManager.ActiveFont;
            if ( font!=null )
              font.ProcessNameChar( ch );
            break;

          // Only the ';' separators matter in the color table; each one starts the next entry, and
          // other characters are dropped.
          case COLORTBL:
            if ( ch==';' )
            {
              Color.Color color=new Color.Color();
              _colorManager.Colors.Add( color );
              _colorManager.ActiveColor=color;
            }
            break;

          case TITLE:
            ch=TranslateChar( ch );
            _info.ProcessTitleChar( ch );
            break;

          case SUBJECT:
            ch=TranslateChar( ch );
            _info.ProcessSubjectChar( ch );
            break;

          case AUTHOR:
            ch=TranslateChar( ch );
            _info.ProcessAuthorChar( ch );
            break;

          case MANAGER:
            ch=TranslateChar( ch );
            _info.ProcessManagerChar( ch );
            break;

          case COMPANY:
            ch=TranslateChar( ch );
            _info.ProcessCompanyChar( ch );
            break;

          case OPERATOR:
            ch=TranslateChar( ch );
            _info.ProcessOperatorChar( ch );
            break;

          case CATEGORY:
            ch=TranslateChar( ch );
            _info.ProcessCategoryChar( ch );
            break;

          case KEYWORDS:
            ch=TranslateChar( ch );
            _info.ProcessKeywordsChar( ch );
            break;

          // Picture bytes come here after hex decoding or as \bin data and are collected until the
          // picture group closes.
          case PICT:
            _ms.WriteByte( (byte)ch );
            break;
        }
      }
    }


    /// <summary>
    /// Initial charset value; while the charset equals it, TranslateChar does no encoding lookup.
    /// </summary>
    private const int EASTEUROPE_CHARSET=238;

    /// <summary>
    /// Symbol identifiers stored in keywords and in State.Destination; each must be unique, except
    /// that every skipped destination shares IGNORED.
    /// </summary>
    private const int IGNORED=0;
    private const int RTF=1;
    private const int BIN=2;
    private const int SPECIALCHAR=3;
    private const int HEX=4;
    private const int OPTIONALHYPHEN=5;
    private const int COLON=6;
    private const int BACKSLASH=7;
    private const int NONBREAKINGHYPHEN=8;
    private const int OPENBRACE=9;
    private const int LINEBREAK=10;
    private const int CLOSEBRACE=11;
    private const int NONBREAKINGSPACE=12;
    private const int LINE=13;
    private const int LQUOTE=14;
    private const int RQUOTE=15;
    private const int LDBLQUOTE=16;
    private const int RDBLQUOTE=17;
    private const int TAB=18;
    private const int EMDASH=19;
    private const int ENDASH=20;
    private const int EMSPACE=21;
    private const int ENSPACE=22;
    private const int QMSPACE=23;
    private const int BULLET=24;
    private const int UPR=25;
    private const int UD=26;
    private const int CHARU=27;
    private const int UC=28;
    private const int FONTTBL=29;
    private const int FONTINDEX=30;
    private const int FNIL=31;
    private const int FROMAN=32;
    private const int FSWISS=33;
    private const int FMODERN=34;
    private const int FSCRIPT=35;
    private const int FDECOR=36;
    private const int FTECH=37;
    private const int FBIDI=38;
    private const int FCHARSET=39;
    private const int DEFF=40;
    private const int COLORTBL=41;
    private const int RED=42;
    private const int GREEN=43;
    private const int BLUE=44;
    private const int INFO=45;
    private const int TITLE=46;
    private const int SUBJECT=47;
    private const int AUTHOR=48;
    private const int MANAGER=49;
    private const int COMPANY=50;
    private const int OPERATOR=51;
    private const int CATEGORY=52;
    private const int KEYWORDS=53;
    private const int DEFTAB=54;
    private const int PAPERW=55;
    private const int PAPERH=56;
    private const int MARGL=57;
    private const int MARGT=58;
    private const int MARGR=59;
    private const int MARGB=60;
    private const int LANDSCAPE=61;
    private const int SECT=62;
    private const int SECTD=63;
    private const int PGWSXN=64;
    private const int PGHSXN=65;
    private const int MARGLSXN=66;
    private const int MARGTSXN=67;
    private const int MARGRSXN=68;
    private const int MARGBSXN=69;
    private const int LNDSCPSXN=70;
    private const int PAR=71;
    private const int PARD=72;
    private const int INTBL=73;
    private const int QC=74;
    private const int QJ=75;
    private const int QL=76;
    private const int QR=77;
    private const int QD=78;
    private const int FI=79;
    private const int LI=80;
    private const int RI=81;
    private const int ROW=82;
    private const int CELL=83;
    private const int PLAIN=84;
    private const int BOLD=85;
    private const int CAPITAL=86;
    private const int CB=87;
    private const int CF=88;
    private const int FS=89;
    private const int ITALIC=90;
    private const int NOSUBSUPER=91;
    private const int SUB=92;
    private const int SUPER=93;
    private const int UNDERLINE=94;
    private const int ULNONE=95;
    private const int FIELD=96;
    private const int FLDRSLT=97;
    private const int SHPPICT=98;
    private const int PICT=99;
    private const int WMETAFILE=100;
    private const int PICW=101;
    private const int PICH=102;

    private ICallback _callback;
    private System.IO.Stream _stream;
    private ByteList _buffer;
    private int _bufferCapacity;
    private int _bufferPos;
    private Format _format;
    private Mode _mode;
    /// <summary>
    /// Net open braces; it goes negative only on an unmatched }, which stops Read.
    /// </summary>
    private int _groupCounter;
    private int _unicodeCounter;
    /// <summary>
    /// Bytes left in the current \bin payload.
    /// </summary>
    private int _binaryCounter;
    /// <summary>
    /// Set by \* and cleared by the next known keyword; only an unknown keyword that follows it
    /// starts skipping.
    /// </summary>
    private bool _marked;
    /// <summary>
    /// Open groups inside the skipped region; Skip mode ends when this returns to 0 on a closing
    /// brace.
    /// </summary>
    private int _skipCounter;
    private Stack _states;
    /// <summary>
    /// The current group's formatting and destination; it is swapped for the pushed object whenever
    /// a group closes.
    /// </summary>
    private State.State _state;
    /// <summary>
    /// Shared charset-to-encoding table built by InitEncodings.
    /// </summary>
    private static Hash _encodings;

    private FontManager _fontManager;
    private ColorManager _colorManager;
    private Info.Info _info;

    /// <summary>
    /// Picture data for the \pict group being read; it is created by \pict and closed once the
    /// image has been built.
    /// </summary>
    private System.IO.MemoryStream _ms;
    /// <summary>
    /// Shared name-to-keyword table built by InitKeywords; its keyword objects also hold the last
    /// parameter parsed.
    /// </summary>
    private static System.Collections.Hashtable _keywords;
    private int _pictureWidth;
    private int _pictureHeight;
    /// <summary>
    /// Charset for TranslateChar, set from the default font after the font table and from each font
    /// selected with \f.
    /// </summary>
    private int _charset;
  }
}
