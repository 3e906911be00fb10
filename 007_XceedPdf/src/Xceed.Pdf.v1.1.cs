/*
 * Builds pieces of PDF output: a TrueType font that loads a font program, embeds it and hands out
 * one-byte character codes; a ToUnicode CMap stream that maps those codes back to characters; a
 * URI action dictionary; stream encoders; and a compressor that turns an image into 1-bit rows for
 * a CCITT engine. It also holds growable object and byte arrays and a key-ordered string-to-byte
 * catalog built on the object array. TTFont.Init must run before Embed, GlyphWidth, GlyphId or
 * CharCode, because it creates the parsed font and the shared descriptor. CharCode creates font
 * references, encodings, width lists and Unicode maps as new characters appear and adds each of
 * them to the document. The UnicodeMap objects that CharCode fills are later serialized by
 * WriteBody, which compresses, ASCII85-encodes and encrypts the data according to the document
 * options and the output stream.
 */
namespace Xceed.Pdf {
    /// <summary>
    /// A font backed by a TrueType program: either a local font matched by name and style, or the
    /// internal font data. One descriptor is shared by every font reference this font creates.
    /// </summary>
    public class TTFont : Font {
        /// <summary>
        /// Created in Init and handed to every reference; Embed attaches the font program to it as
        /// FontFile2.
        /// </summary>
        private FontDescriptor _fontDescriptor;
        /// <summary>
        /// Parsed font that supplies metrics, glyph ids, widths, glyph names and the image to
        /// embed. It stays null until Init finds a source.
        /// </summary>
        private Xceed.Pdf.Utils.TrueType.Font _ttFont;

        public TTFont() : this(0) { }
        /// <summary>
        /// The index only matters when the parsed font has no name, because Init then names the
        /// font "PDF_" followed by this index.
        /// </summary>
        public TTFont(int index) {
            _type = FontType.TrueType;
            _index = index;
            _ttFont = null;
        }
        /// <summary>
        /// Resolves the font source, then copies metrics into a new descriptor and into the
        /// font-level fields. When a local font is set, the document's LocalFonts list is searched
        /// linearly for the first entry equal in name and style.
        /// </summary>
        public override void Init() {
            if (_localFont != null) {
                _localName = _localFont.Name;
                _localStyle = _localFont.Style;
                var coll = _document.LocalFonts;
                var lfont = default(Xceed.Pdf.Utils.LocalFont);
                var i = 0;
                var count = coll.Size;
                var found = false;
                // The loop stops at the first match, so lfont keeps that entry. When nothing
                // matches, found stays false and lfont is ignored.
                while (!found && i < count) {
                    lfont = coll[i];
                    if (lfont.Equals(_localName, _localStyle)) {
                        found = true;
                    }

                    i++;
                }

                if (found) {
                    _ttFont = new Xceed.Pdf.Utils.TrueType.Font(lfont.FullName);
                }
            } else {
                // With no local font, the parsed font is built from the internal font data
                // instead.
                _ttFont = new Xceed.Pdf.Utils.TrueType.Font(_internalFont);
            }

            // Covers both "no matching local font" and "font failed to parse". Returning here
            // leaves _fontDescriptor null and the metrics unset; Embed checks _corrupted, but the
            // glyph methods below do not.
            if (_ttFont == null || _ttFont.Corrupted) {
                _corrupted = true;
                return;
            }

            _fontDescriptor = new FontDescriptor();
            // A nameless font gets a generated name, e.g. index 3 gives "PDF_3".
            if (_ttFont.Name != null) {
                _internalName = _ttFont.Name;
            } else {
                _internalName = "PDF_" + _index;
            }

            _fontDescriptor.FontName = _internalName;
            _fontDescriptor.FontAscent = _ttFont.Descriptor.FontAscent;
            _fontDescriptor.FontDescent = _ttFont.Descriptor.FontDescent;
            _fontDescriptor.FontCapHeight = _ttFont.Descriptor.FontCapHeight;
            _fontDescriptor.FontStemVertical = _ttFont.Descriptor.FontStemVertical;
            _fontDescriptor.FontBBox = _ttFont.Descriptor.FontBBox;
            _fontDescriptor.FontItalicAngle = _ttFont.Descriptor.FontItalicAngle;
            _fontDescriptor.FontFlags = _ttFont.Descriptor.FontFlags;
            // These font-level metrics are kept apart from the descriptor copies for use by the
            // base Font class.
            _ascent = _ttFont.Ascent;
            _descent = _ttFont.Descent;
            _height = _ttFont.Height;
            // _symbolic decides which branch CharCode takes.
            _symbolic = _ttFont.Symbolic;
            _internalStyle = _ttFont.Style;
        }

        /// <summary>
        /// Writes the font program as a FontFile2 stream and links it to the shared descriptor.
        /// Corrupted fonts write nothing.
        /// </summary>
        public override void Embed() {
            if (_corrupted) {
                return;
            }

            // Subsetting runs before the image is read, so the bytes and ImageSize written below
            // are those of the subset.
            if ((_document.Options & DocumentOption.SubsetFonts) == DocumentOption.SubsetFonts) {
                _ttFont.Subset();
            }

            var fontFile2 = new Stream();
            var content = fontFile2.Content;
            content.WriteUnchecked(_ttFont.Image, _ttFont.ImageSize);
            // Length1 holds the byte count of the font program. It is written as its own indirect
            // object and referenced from the stream dictionary, so it is added to the document
            // separately.
            var length = new Object();
            length.Value = new Xceed.Pdf.Atoms.Integer(_ttFont.ImageSize);
            _document.Add(length);
            var dict = fontFile2.Dictionary;
            dict.Content.Add(new Xceed.Pdf.Atoms.Name("Length1"), new Xceed.Pdf.Atoms.Reference(length));
            _fontDescriptor.FontFile2 = fontFile2;
            _document.Add(fontFile2);
        }

        /// <summary>
        /// Both glyph lookups delegate straight to the parsed font, so Init must have succeeded
        /// first.
        /// </summary>
        public override int GlyphWidth(char ch) {
            return _ttFont.GlyphWidth(ch);
        }

        public override int GlyphId(char ch) {
            return _ttFont.GlyphId(ch);
        }

        /// <summary>
        /// Returns the code to write in text for ch and leaves _referenceIndex on the reference
        /// that owns that code. Symbolic fonts use one reference and pass the character through
        /// unchanged. Other fonts search every reference's encoding, then try to extend the last
        /// one, and otherwise open a new reference.
        /// </summary>
        public override int CharCode(char ch) {
            var gid = _ttFont.GlyphId(ch);
            // Records the glyph id in the font's set of active glyphs each time a character is
            // encoded.
            _ttFont.ActiveGlyphs.Add(gid, gid);
            var reference = (FontReference)null;
            var encoding = (Encoding)null;
            var widths = (Widths)null;
            var map = (UnicodeMap)null;
            var code = 0;
            var glyphName = "";
            var width = 0;
            var refCount = _references.Size;
            if (_symbolic) {
                // Only the first call builds the reference; every later symbolic call skips
                // straight to the return.
                if (refCount == 0) {
                    // The reference number is one more than the current _referenceIndex.
                    reference = new FontReference(_referenceIndex + 1);
                    _references.Add(reference);
                    reference.Font = this;
                    reference.FontDescriptor = _fontDescriptor;
                    widths = new Widths();
                    widths.Solid = true;
                    reference.Widths = widths;
                    var j = 0;
                    var count = 256;
                    // Widths cover codes 0 to 255, so any one-byte code already has a width and no
                    // per-character bookkeeping is needed.
                    while (j < count) {
                        width = GlyphWidth((char)j);
                        widths.Add(width);
                        j++;
                    }

                    // For symbolic fonts the descriptor is added to the document here, once,
                    // together with the single reference.
                    _document.Add(_fontDescriptor);
                    _document.Add(reference);
                    _document.Add(widths);
                }

                // The code is the character's own value, e.g. 'A' returns 65. Nothing here limits
                // it to 255.
                return ch;
            } else {
                var refIndex = 0;
                var found = false;
                // Searches the references in creation order. A negative result from
                // encoding.CharCode means the character is not in that encoding. The first
                // reference that has it wins and becomes current.
                while (!found && refIndex < refCount) {
                    reference = _references[refIndex];
                    encoding = reference.Encoding;
                    if (encoding != null) {
                        code = encoding.CharCode(ch);
                        if (code >= 0) {
                            found = true;
                            _referenceIndex = refIndex;
                        }
                    }

                    refIndex++;
                }

                if (!found) {
                    var reuse = false;
                    // Only the last reference is considered for extension; earlier references are
                    // never added to again.
                    if (refCount > 0) {
                        reference = _references[refCount - 1];
                        encoding = reference.Encoding;
                        // Appends the character to the open encoding. The code it returns is also
                        // entered in the reference's Unicode map, but only when AddUnicodeMap is
                        // set and the map exists.
                        if (encoding != null && !encoding.Full) {
                            glyphName = _ttFont.AGLName(ch);
                            code = encoding.Add(ch, glyphName);
                            if ((_document.Options & DocumentOption.AddUnicodeMap) == DocumentOption.AddUnicodeMap) {
                                map = reference.UnicodeMap;
                                if (map != null) {
                                    map.Add(ch, code);
                                }
                            }

                            reuse = true;
                            _referenceIndex = refCount - 1;
                            // One width is appended for each character added, so the widths stay
                            // in the same order as the encoding's entries.
                            widths = reference.Widths;
                            if (widths != null) {
                                width = GlyphWidth(ch);
                                widths.Add(width);
                            }
                        }
                    } else {
                        // This branch runs only when no reference exists yet, so the shared
                        // descriptor is added to the document exactly once in the non-symbolic
                        // path.
                        _document.Add(_fontDescriptor);
                    }

                    // A new reference is opened when there are none, when the last one is full, or
                    // when it has no encoding. For example, with two full references,
                    // _referenceIndex becomes 2 and the new reference is numbered 3.
                    if (!reuse) {
                        _referenceIndex = refCount;
                        reference = new FontReference(_referenceIndex + 1);
                        _references.Add(reference);
                        reference.Font = this;
                        reference.FontDescriptor = _fontDescriptor;
                        encoding = new Encoding();
                        reference.Encoding = encoding;
                        widths = new Widths();
                        reference.Widths = widths;
                        glyphName = _ttFont.AGLName(ch);
                        code = encoding.Add(ch, glyphName);
                        width = GlyphWidth(ch);
                        widths.Add(width);
                        _document.Add(reference);
                        _document.Add(encoding);
                        _document.Add(widths);
                        // The map is created together with its reference so that later characters
                        // can be appended to it at the extension step above.
                        if ((_document.Options & DocumentOption.AddUnicodeMap) == DocumentOption.AddUnicodeMap) {
                            map = new UnicodeMap();
                            map.FontReference = reference;
                            reference.UnicodeMap = map;
                            map.Add(ch, code);
                            _document.Add(map);
                        }
                    }
                }

                // Callers need both this code and _referenceIndex, because the same code value can
                // stand for different characters in different references.
                return code;
            }
        }
    }

    /// <summary>
    /// A ToUnicode CMap stream that pairs each one-byte code of one font reference with the
    /// character it stands for.
    /// </summary>
    public class UnicodeMap : Object {
        private int _size;
        private int _maxSize;
        private UnicodeMap.UnicodeItem[] _content;
        private FontReference _fontReference;

        public UnicodeMap() {
            _size = 0;
            // Fixed capacity of 256 entries, one per possible byte code; the array never grows.
            _maxSize = 256;
            _content = new UnicodeMap.UnicodeItem[_maxSize];
            _fontReference = null;
        }

        public UnicodeMap.UnicodeItem[] Content {
            get { return _content; }
        }

        public int Size {
            get { return _size; }
        }

        public FontReference FontReference {
            get { return _fontReference; }
            set { _fontReference = value; }
        }

        public UnicodeMap.UnicodeItem this[int index] {
            get { return _content[index]; }
            set { _content[index] = value; }
        }

        /// <summary>
        /// Once 256 entries are stored, further items are dropped silently.
        /// </summary>
        public void Add(UnicodeMap.UnicodeItem value) {
            if (_size < _maxSize) {
                _content[_size] = value;
                _size++;
            }
        }

        public void Add(char ch, int code) {
            this.Add(new UnicodeMap.UnicodeItem(ch, code));
        }

        /// <summary>
        /// Builds the CMap program as LF-separated text in a scratch buffer, optionally compresses
        /// and ASCII85-encodes it, then writes the stream dictionary, the data (encrypted when the
        /// stream has an encryptor) and endstream. Requires _fontReference with a Font and an
        /// Encoding.
        /// </summary>
        protected override void WriteBody(Xceed.Pdf.Utils.IOutputStream stream) {
            var temp = new Xceed.Pdf.Utils.OutputStream();
            temp.Write("/CIDInit /ProcSet findresource begin");
            temp.Write((byte)10);
            temp.Write("12 dict begin");
            temp.Write((byte)10);
            temp.Write("begincmap");
            temp.Write((byte)10);
            // The registry and the CMap name both come from the font's resource name with "+0"
            // appended.
            temp.Write("/CIDSystemInfo <</Registry (" + this._fontReference.Font.ResourceName() + "+0) /Supplement 0 >> def");
            temp.Write((byte)10);
            temp.Write(("/CMapName /" + this._fontReference.Font.ResourceName() + "+0 def"));
            temp.Write((byte)10);
            temp.Write("/CMapType 2 def");
            temp.Write((byte)10);
            var temp1 = temp;
            // The code space runs from the encoding's first index to its last index. Casting each
            // value to byte keeps only its low 8 bits, so every code is one byte.
            temp1.Write((("1 begincodespacerange <" + Xceed.Pdf.Utils.Misc.Converter.ToHex((byte)this._fontReference.Encoding.FirstIndex)) + ("><" + (Xceed.Pdf.Utils.Misc.Converter.ToHex((byte)this._fontReference.Encoding.LastIndex) + "> endcodespacerange"))));
            temp.Write((byte)10);
            // The count written here is _size, which matches the number of bfchar lines the loop
            // emits.
            temp.Write((this._size + " beginbfchar"));
            temp.Write((byte)10);
            var i = 0;
            while (i < this._size) {
                var item = this._content[i];
                // The character is split into high and low bytes so its destination is written as
                // a 16-bit value, e.g. U+00E9 gives the bytes 00 and E9.
                var hv = (byte)(item.Char >> 8);
                var lw = (byte)item.Char;
                var temp2 = temp;
                temp2.Write((("<" + Xceed.Pdf.Utils.Misc.Converter.ToHex((byte)item.Code)) + ("><" + (Xceed.Pdf.Utils.Misc.Converter.ToHex(hv) + (Xceed.Pdf.Utils.Misc.Converter.ToHex(lw) + ">")))));
                temp.Write((byte)10);
                i++;
            }

            temp.Write("endbfchar");
            temp.Write((byte)10);
            temp.Write("endcmap");
            temp.Write((byte)10);
            temp.Write("CMapName currentdict /CMap defineresource pop");
            temp.Write((byte)10);
            temp.Write("end");
            temp.Write((byte)10);
            temp.Write("end");
            var header = new Xceed.Pdf.Atoms.Dictionary();
            header.WrapBound = 1;
            var entries = header.Content;
            StreamFilter filter = 0;
            // Flate compression runs only when Compress is set and the text is at least 50 bytes
            // long; shorter maps stay plain.
            if ((this._document.Options & DocumentOption.Compress) == DocumentOption.Compress && temp.Size >= 50) {
                temp = this._document.FlateEncoder.Encode(temp);
                filter |= StreamFilter.FlateDecode;
            }

            // ASCII85 is applied after Flate, and a CR is appended to the data before encoding.
            if ((this._document.Options & DocumentOption.Encode) == DocumentOption.Encode) {
                temp.Write((byte)13);
                temp = this._document.ASCII85Encoder.Encode(temp);
                filter |= StreamFilter.ASCII85Decode;
            }

            // The extra 1 covers the trailing CR. Unencrypted data gets it after the data;
            // encrypted data gets it before RC4, which keeps the length unchanged. In both cases
            // the stream body is Size + 1 bytes.
            entries.Add(new Xceed.Pdf.Atoms.Name("Length"), new Xceed.Pdf.Atoms.Long((temp.Size + 1)));
            if (filter != 0) {
                var filters = new Xceed.Pdf.Atoms.Array();
                filters.Shrink = true;
                // PDF applies the filters in list order when decoding. ASCII85Decode is listed
                // first because ASCII85 was the last encoding applied.
                if ((filter & StreamFilter.ASCII85Decode) == StreamFilter.ASCII85Decode) {
                    filters.Content.Add(new Xceed.Pdf.Atoms.Name("ASCII85Decode"));
                }

                if ((filter & StreamFilter.FlateDecode) == StreamFilter.FlateDecode) {
                    filters.Content.Add(new Xceed.Pdf.Atoms.Name("FlateDecode"));
                }

                entries.Add(new Xceed.Pdf.Atoms.Name("Filter"), filters);
            }

            header.Write(stream);
            stream.Write((byte)10);
            stream.Write("stream");
            stream.Write((byte)13);
            stream.Write((byte)10);
            // When the output stream carries an encryptor, the body is RC4-encrypted with the
            // document key and written in place of the plain data.
            var encryptor = stream.Encryptor;
            if (encryptor != null) {
                temp.Write((byte)13);
                var cipher = encryptor.RC4Encryptor;
                var encrypted = cipher.Encrypt(temp.Buffer, temp.Size, encryptor.Key, Xceed.Pdf.Utils.Encryptor.KeyLength);
                stream.WriteUnchecked(encrypted);
            } else {
                stream.WriteUnchecked(temp);
                stream.Write((byte)13);
            }

            stream.Write("endstream");
            // After writing, the item array is dropped, so Content returns null from then on.
            this._content = null;
        }

        /// <summary>
        /// One code-to-character pair of the map.
        /// </summary>
        public class UnicodeItem {
            private char _ch;
            private int _code;

            public UnicodeItem(char ch, int code) {
                this._ch = ch;
                this._code = code;
            }

            public char Char {
                get { return _ch; }
                set { _ch = value; }
            }

            public int Code {
                get { return _code; }
                set { _code = value; }
            }
        }
    }

    /// <summary>
    /// A PDF action that opens a URI; the default constructor uses an empty string.
    /// </summary>
    public class URIAction : Action {
        private string _uri;

        public URIAction() : this("") { }
        public URIAction(string uri) {
            _uri = uri;
        }

        public string URI {
            get { return _uri; }
            set { _uri = value; }
        }

        /// <summary>
        /// Writes a dictionary with Type Action, subtype S set to URI, and the URI as a PDF string.
        /// </summary>
        protected override void WriteBody(Xceed.Pdf.Utils.IOutputStream stream) {
            var dict = new Xceed.Pdf.Atoms.Dictionary();
            dict.WrapBound = 1;
            var entries = dict.Content;
            entries.Add(new Xceed.Pdf.Atoms.Name("Type"), new Xceed.Pdf.Atoms.Name("Action"));
            entries.Add(new Xceed.Pdf.Atoms.Name("S"), new Xceed.Pdf.Atoms.Name("URI"));
            entries.Add(new Xceed.Pdf.Atoms.Name("URI"), new Xceed.Pdf.Atoms.String(_uri));
            dict.Write(stream);
        }
    }
}

namespace Xceed.Pdf.Utils {
    /// <summary>
    /// Base encoder: returns a new empty stream and ignores its input. Subclasses override Encode.
    /// </summary>
    public class Encoder {
        public Encoder() {
        }

        public virtual OutputStream Encode(IOutputStream stream) {
            return new OutputStream();
        }
    }

    public class ASCII85Encoder : Encoder {
        public ASCII85Encoder() : base() {
        }

        /// <summary>
        /// Encodes the bytes from 0 to Size of the input and copies the result into a new stream
        /// sized to the encoded length. The input stream itself is left unchanged.
        /// </summary>
        public override OutputStream Encode(IOutputStream stream) {
            var converter = new Xceed.Pdf.Utils.Encoding.Ascii85Encoder();
            var data = converter.Encode(stream.Buffer, 0, stream.Size);
            var outStream = new OutputStream(data.Size);
            outStream.WriteUnchecked(data.Buffer, data.Size);
            return outStream;
        }
    }

    /// <summary>
    /// Base image compressor: Compress writes nothing and Equals is always false.
    /// </summary>
    public class ImageCompressor {
        public ImageCompressor() {
        }

        public virtual void Compress(System.Drawing.Image image, IOutputStream stream) {
        }

        public virtual bool Equals(ImageCompressor compressor) {
            return false;
        }
    }

    /// <summary>
    /// Reduces an image to one bit per pixel with a brightness threshold, then passes the packed
    /// rows to a CCITT engine.
    /// </summary>
    public class CCITTImageCompressor : ImageCompressor {
        /// <summary>
        /// Brightness threshold on a 0 to 255 scale; pixels at or below it become 1 bits.
        /// </summary>
        private int _level;

        public CCITTImageCompressor() : this(120) {
        }

        public CCITTImageCompressor(int level) {
            _level = level;
        }

        public int Level {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// A null image writes nothing. Rows are packed most-significant-bit first and padded to
        /// whole bytes before the engine encodes them with the image size.
        /// </summary>
        public override unsafe void Compress(System.Drawing.Image image, IOutputStream stream) {
            if (image == null) {
                return;
            }

            var bmp = (System.Drawing.Bitmap)null;
            var cloned = false;
            // A Bitmap is used as given and is not disposed here. Any other image is copied into a
            // new Bitmap, which is disposed after reading.
            if (image is System.Drawing.Bitmap) {
                bmp = (System.Drawing.Bitmap)image;
            } else {
                bmp = new System.Drawing.Bitmap(image);
                cloned = true;
            }

            var width = bmp.Width;
            var height = bmp.Height;
            var readData = new Xceed.Pdf.Utils.Compression.CCITT.OutputStream();
            // Locking as 24bpp RGB makes every pixel three bytes in blue, green, red order,
            // whatever the source format.
            var data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            var pBuffer = (byte*)(void*)data.Scan0;
            var offset = data.Stride;
            var btmp = (byte)0;
            var count = (byte)0;
            var y = 0;
            while (y < height) {
                unsafe {
                    var i = 0;
                    // Rows are located by stride, because stride can include padding beyond width
                    // times 3.
                    var pLine = (byte*)((long)pBuffer + y * offset);
                    var x = 0;
                    while (x < width) {
                        var blue = pLine[i++];
                        var green = pLine[i++];
                        var red = pLine[i++];
                        // Weighted brightness with weights 3, 6 and 1 out of 10. For example, red
                        // 200, green 100 and blue 50 give 125, which is above the default 120, so
                        // that pixel stays a 0 bit.
                        var dots = (red * 3 + green * 6 + blue) / 10;
                        if (dots <= _level) {
                            btmp = (byte)(btmp | 1);
                        }

                        // Each new bit enters at bit 0 and is shifted left afterwards, except
                        // after the eighth bit, when the full byte is written and reset.
                        count++;
                        if (count == 8) {
                            readData.WriteByte(btmp);
                            btmp = 0;
                            count = 0;
                        } else {
                            btmp = (byte)(btmp << 1);
                        }

                        x++;
                    }

                    // Each row is padded to whole bytes. With width 10, the last byte holds 2
                    // pixel bits moved up to the highest bits, so the row does not start mid-byte.
                    if (count > 0) {
                        readData.WriteByte((byte)(btmp << (7 - count)));
                        btmp = 0;
                        count = 0;
                    }
                }

                y++;
            }

            // Bits are unlocked before a cloned bitmap is disposed.
            bmp.UnlockBits(data);
            if (cloned) {
                bmp.Dispose();
            }

            var deflate = new Xceed.Pdf.Utils.Compression.CCITT.Engine();
            var buffer = deflate.Deflate(readData.Buffer, width, height);
            stream.WriteUnchecked(buffer.Buffer, buffer.Size);
        }

        /// <summary>
        /// Any CCITTImageCompressor counts as equal, whatever its Level.
        /// </summary>
        public override bool Equals(ImageCompressor compressor) {
            if (compressor != null && compressor is CCITTImageCompressor) {
                return true;
            }

            return false;
        }
    }
}

namespace Xceed.Pdf.Utils.Collections {
    /// <summary>
    /// Growable list of objects backed by an array, with an optional comparator used only by Sort.
    /// </summary>
    public class Array {
        private object[] _buffer;
        private IComparator _comparator;
        private int _size;
        private int _capacity;
        /// <summary>
        /// 0 means the capacity doubles when it grows; any other value is added to the capacity
        /// instead.
        /// </summary>
        private int _growCapacity;

        public Array() : this(10) { }
        public Array(int capacity) {
            _comparator = null;
            _capacity = capacity;
            _growCapacity = 0;
            _buffer = new object[capacity];
            _size = 0;
        }

        public object[] Buffer {
            get { return _buffer; }
        }

        public int Size {
            get { return _size; }
        }

        public IComparator Comparator {
            get { return _comparator; }
            set { _comparator = value; }
        }

        public int GrowCapacity {
            get { return _growCapacity; }
            set { _growCapacity = value; }
        }

        public object this[int index] {
            get { return _buffer[index]; }
            set { _buffer[index] = value; }
        }

        /// <summary>
        /// Grows the capacity by one step and copies the live items over. For example, 10 grows to
        /// 20 by default, or to 15 with GrowCapacity 5; a capacity of 0 grows to 1.
        /// </summary>
        private void Grow() {
            if (_growCapacity == 0) {
                _capacity += System.Math.Max(_capacity, 1);
            } else {
                _capacity += _growCapacity;
            }

            var data = new object[_capacity];
            var i = 0;
            while (i < _size) {
                data[i] = _buffer[i];
                i++;
            }

            _buffer = data;
        }

        /// <summary>
        /// Moves the items from index up to the end higher by shift, copying from the last item
        /// backward so nothing is overwritten, and nulls each vacated slot. The caller must have
        /// made room. Example: size 5, index 2, shift 1 moves 4→5, 3→4, 2→3, and the size becomes
        /// 6.
        /// </summary>
        private void ShiftRight(int index, int shift) {
            var i = 0;
            while (_size - i > index) {
                i++;
                _buffer[_size + shift - i] = _buffer[_size - i];
                _buffer[_size - i] = null;
            }

            _size += shift;
        }

        /// <summary>
        /// index is the first item kept after the gap and shift is the gap width. Each later item
        /// is copied down by shift. Example: Remove(1) on size 5 calls (2,1), copies items 2..4 to
        /// 1..3, and the size becomes 2-1+3 = 4.
        /// </summary>
        private void ShiftLeft(int index, int shift) {
            var src = index - shift;
            var dst = index;
            var i = src;
            var count = 0;
            while (i < _size) {
                if (src >= 0 && src < _size && dst >= 0 && dst < _size) {
                    _buffer[src] = _buffer[dst];
                    count++;
                }

                src++;
                dst++;
                i++;
            }

            _size = index - shift + count;
            if (_size < 0) {
                _size = 0;
            }
        }

        /// <summary>
        /// Returns the index of the new item.
        /// </summary>
        public int Add(object value) {
            if (_size >= _capacity) {
                Grow();
            }

            _buffer[_size] = value;
            _size++;
            return _size - 1;
        }

        public void Add(object[] buffer) {
            Add(buffer, 0, buffer.Length);
        }

        public void Add(object[] buffer, int size) {
            Add(buffer, 0, size);
        }

        /// <summary>
        /// The end is clamped to the source length, so an oversized size copies only what exists.
        /// For example, a 4-item buffer with offset 1 and size 10 copies items 1 to 3.
        /// </summary>
        public void Add(object[] buffer, int offset, int size) {
            var start = offset;
            var end = buffer.Length;
            if (end > (offset + size)) {
                end = offset + size;
            }

            // Grows repeatedly until the whole range fits.
            while (_size + end - start > _capacity) {
                Grow();
            }

            while (start < end) {
                _buffer[_size] = buffer[start];
                _size++;
                start++;
            }
        }

        /// <summary>
        /// An index at or past the end appends instead.
        /// </summary>
        public void Insert(object value, int index) {
            if (index >= _size) {
                this.Add(value);
                return;
            }

            if (_size >= _capacity) {
                Grow();
            }

            ShiftRight(index, 1);
            _buffer[index] = value;
        }

        public void Insert(object[] buffer, int index) {
            Insert(buffer, 0, buffer.Length, index);
        }

        public void Insert(object[] buffer, int size, int index) {
            Insert(buffer, 0, size, index);
        }

        public void Insert(object[] buffer, int offset, int size, int index) {
            if (index >= _size) {
                this.Add(buffer, offset, size);
                return;
            }

            var start = offset;
            var end = buffer.Length;
            if (end > (offset + size)) {
                end = offset + size;
            }

            while (_size + end - start > _capacity) {
                Grow();
            }

            if (end > start) {
                ShiftRight(index, end - start);
            }

            while (start < end) {
                _buffer[index] = buffer[start];
                index++;
                start++;
            }
        }

        public void Remove(int index) {
            ShiftLeft(index + 1, 1);
        }

        /// <summary>
        /// Example: Remove(1, 2) on size 5 calls ShiftLeft(3, 2), moves items 3 and 4 to positions
        /// 1 and 2, and leaves size 3.
        /// </summary>
        public void Remove(int index, int count) {
            ShiftLeft(index + count, count);
        }

        /// <summary>
        /// Clears the references as well as the size.
        /// </summary>
        public void Clear() {
            var i = 0;
            while (i < _size) {
                _buffer[i] = null;
                i++;
            }

            _size = 0;
        }

        /// <summary>
        /// Bubble sort, repeated until a pass makes no swap. Null items move to the end. Two items
        /// swap only when Compare returns exactly 1, so a comparator must be set whenever two
        /// non-null items meet.
        /// </summary>
        public void Sort() {
            if (_size < 2) {
                return;
            }

            var sorted = false;
            while (!sorted) {
                sorted = true;
                var i = 0;
                var max = _size - 1;
                while (i < max) {
                    var item1 = _buffer[i];
                    var item2 = _buffer[i + 1];
                    if (item1 != null) {
                        if (item2 == null || _comparator.Compare(item1, item2) == 1) {
                            _buffer[i] = item2;
                            _buffer[i + 1] = item1;
                            sorted = false;
                        }
                    }

                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Growable byte list with the same growth, shifting and range rules as Array.
    /// </summary>
    public class ByteArray {
        private byte[] _buffer;
        private int _size;
        private int _capacity;
        private int _growCapacity;

        public ByteArray() : this(10) { }
        public ByteArray(int capacity) {
            _capacity = capacity;
            _growCapacity = 0;
            _buffer = new byte[capacity];
            _size = 0;
        }

        public byte[] Buffer {
            get { return _buffer; }
        }

        public int Size {
            get { return _size; }
        }

        public int GrowCapacity {
            get { return _growCapacity; }
            set { _growCapacity = value; }
        }

        public byte this[int index] {
            get { return _buffer[index]; }
            set { _buffer[index] = value; }
        }

        private void Grow() {
            if (_growCapacity == 0) {
                _capacity += System.Math.Max(_capacity, 1);
            } else {
                _capacity += _growCapacity;
            }

            var data = new byte[_capacity];
            var i = 0;
            while (i < _size) {
                data[i] = _buffer[i];
                i++;
            }

            _buffer = data;
        }

        private void ShiftRight(int index, int shift) {
            var i = 0;
            while (_size - i > index) {
                i++;
                _buffer[_size + shift - i] = _buffer[_size - i];
                _buffer[_size - i] = 0;
            }

            _size += shift;
        }

        private void ShiftLeft(int index, int shift) {
            var src = index - shift;
            var dst = index;
            var i = src;
            var count = 0;
            while (i < _size) {
                if (src >= 0 && src < _size && dst >= 0 && dst < _size) {
                    _buffer[src] = _buffer[dst];
                    count++;
                }

                src++;
                dst++;
                i++;
            }

            _size = index - shift + count;
            if (_size < 0) {
                _size = 0;
            }
        }

        public int Add(byte value) {
            if (_size >= _capacity) {
                Grow();
            }

            _buffer[_size] = value;
            _size++;

            return _size - 1;
        }

        public void Add(byte[] buffer) {
            this.Add(buffer, 0, buffer.Length);
        }

        public void Add(byte[] buffer, int size) {
            this.Add(buffer, 0, size);
        }

        public void Add(byte[] buffer, int offset, int size) {
            var start = offset;
            var end = buffer.Length;
            if (end > (offset + size)) {
                end = offset + size;
            }

            while (_size + end - start > _capacity) {
                Grow();
            }

            while (start < end) {
                _buffer[_size] = buffer[start];
                _size++;
                start++;
            }
        }

        public void Insert(byte value, int index) {
            if (index >= _size) {
                this.Add(value);
                return;
            }

            if (_size >= _capacity) {
                Grow();
            }

            ShiftRight(index, 1);
            _buffer[index] = value;
        }

        public void Insert(byte[] buffer, int index) {
            this.Insert(buffer, 0, buffer.Length, index);
        }

        public void Insert(byte[] buffer, int size, int index) {
            this.Insert(buffer, 0, size, index);
        }

        public void Insert(byte[] buffer, int offset, int size, int index) {
            if (index >= _size) {
                this.Add(buffer, offset, size);
                return;
            }

            var start = offset;
            var end = buffer.Length;
            if (end > (offset + size)) {
                end = offset + size;
            }

            while (_size + end - start > _capacity) {
                Grow();
            }

            if (end > start) {
                ShiftRight(index, end - start);
            }

            while (start < end) {
                _buffer[index] = buffer[start];
                index++;
                start++;
            }
        }

        public void Remove(int index) {
            ShiftLeft(index + 1, 1);
        }

        public void Remove(int index, int count) {
            ShiftLeft(index + count, count);
        }

        /// <summary>
        /// Resets only the size; the old bytes stay in the buffer until they are overwritten.
        /// </summary>
        public void Clear() {
            _size = 0;
        }

        /// <summary>
        /// Bubble sort into ascending unsigned byte order.
        /// </summary>
        public void Sort() {
            if (_size < 2) {
                return;
            }

            var sorted = false;
            while (!sorted) {
                sorted = true;
                var i = 0;
                var max = _size - 1;
                while (i < max) {
                    var byte1 = _buffer[i];
                    var byte2 = _buffer[i + 1];
                    if (byte1 > byte2) {
                        _buffer[i] = byte2;
                        _buffer[i + 1] = byte1;
                        sorted = false;
                    }

                    i++;
                }
            }
        }
    }

    /// <summary>
    /// List of string-keyed byte values. Insert keeps the items in key order, which the binary
    /// searches rely on; Add appends at the end without checking that order.
    /// </summary>
    public class ByteCatalog {
        private Array _buffer;
        private bool _keepUnique;

        public ByteCatalog() : this(10) { }
        public ByteCatalog(int capacity) {
            _buffer = new Array(capacity);
            _keepUnique = false;
        }

        public Array Buffer {
            get { return _buffer; }
        }

        public int Size {
            get { return _buffer.Size; }
        }

        public bool KeepUnique {
            get { return _keepUnique; }
            set { _keepUnique = value; }
        }

        public string Key(int index) {
            return ((ByteCatalog.DataItem)_buffer[index]).Key;
        }

        public byte Value(int index) {
            return ((ByteCatalog.DataItem)_buffer[index]).Value;
        }

        /// <summary>
        /// A missing key returns 0, the same as a stored 0.
        /// </summary>
        public byte Value(string key) {
            var index = FindIndex(key);
            if (index >= 0) {
                return ((ByteCatalog.DataItem)_buffer[index]).Value;
            }

            return 0;
        }

        public int Add(string key, byte value) {
            var item = new ByteCatalog.DataItem(key, value);
            _buffer.Add(item);
            return _buffer.Size - 1;
        }

        /// <summary>
        /// Inserts at the position SeekIndex finds and returns that position. With KeepUnique set,
        /// an equal key is replaced in place. Otherwise the new item goes before the existing equal
        /// key.
        /// </summary>
        public int Insert(string key, byte value) {
            var item = new ByteCatalog.DataItem(key, value);
            var matchFound = false;
            var index = SeekIndex(key, ref matchFound);
            if (index >= 0) {
                if (_keepUnique) {
                    if (matchFound) {
                        _buffer[index] = item;
                    } else {
                        _buffer.Insert(item, index);
                    }
                } else {
                    _buffer.Insert(item, index);
                }
            }

            return index;
        }

        public void Remove(int index) {
            _buffer.Remove(index);
        }

        public void Remove(string key) {
            var index = FindIndex(key);
            if (index >= 0) {
                _buffer.Remove(index);
            }
        }

        public void Clear() {
            _buffer.Clear();
        }

        public bool Contains(string key) {
            var index = FindIndex(key);
            if (index >= 0) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Binary search that returns the matching position, or -1 when the key is absent or the
        /// list is empty. Keys are compared with string.CompareTo, which is culture-sensitive.
        /// Example: in [a, c, e], "c" is found at 1 on the first probe.
        /// </summary>
        private int FindIndex(string key) {
            var index = -1;
            var count = _buffer.Size;
            if (count > 0) {
                var top = 0;
                var bottom = count - 1;
                var found = false;
                while (!found) {
                    index = (top + bottom) / 2;
                    var current = (ByteCatalog.DataItem)_buffer[index];
                    var result = key.CompareTo(current.Key);
                    if (result < 0) {
                        result = -1;
                    }

                    if (result > 0) {
                        result = 1;
                    }

                    switch (result) {
                        case -1:
                            bottom = index - 1;
                            break;
                        case 0:
                            found = true;
                            break;
                        case 1:
                            top = index + 1;
                            break;
                    }

                    if (bottom < top) {
                        found = true;
                        index = -1;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Binary search for the insertion position, which is the match itself when the key exists.
        /// Example: seeking "d" in [a, c, e] probes c twice (top moves to 1, then to 2), then e
        /// (bottom drops to 1) and returns 2, so the list becomes [a, c, d, e].
        /// </summary>
        private int SeekIndex(string key, ref bool matchFound) {
            var index = -1;
            matchFound = false;
            var count = _buffer.Size;
            if (count > 0) {
                var top = 0;
                var bottom = count - 1;
                var found = false;
                while (!found) {
                    index = (top + bottom) / 2;
                    var current = (ByteCatalog.DataItem)_buffer[index];
                    var result = key.CompareTo(current.Key);
                    if (result < 0) {
                        result = -1;
                    }

                    if (result > 0) {
                        result = 1;
                    }

                    switch (result) {
                        case -1:
                            if (bottom != index) {
                                bottom = index;
                            } else {
                                bottom = index - 1;
                            }

                            break;
                        case 0:
                            found = true;
                            matchFound = true;
                            break;
                        case 1:
                            if (top != index) {
                                top = index;
                            } else {
                                top = index + 1;
                            }

                            // After a larger-than comparison, the candidate position moves past
                            // the probed item. Seeking "f" in [a, c, e] therefore returns 3, which
                            // appends.
                            index++;
                            break;
                    }

                    if (bottom < top) {
                        found = true;
                        // A key smaller than all others can leave index below 0 in this check, and
                        // it is raised to 0 here.
                        if (index < 0) {
                            index = 0;
                        }
                    }
                }
            } else {
                // An empty catalog inserts at 0.
                index = 0;
            }

            return index;
        }

        /// <summary>
        /// One key and its byte value.
        /// </summary>
        public class DataItem {
            private string _key;
            private byte _value;

            public DataItem() : this(null, 0) { }
            public DataItem(string key, byte value) {
                _key = key;
                _value = value;
            }

            public string Key {
                get { return _key; }
                set { _key = value; }
            }

            public byte Value {
                get { return _value; }
                set { _value = value; }
            }
        }
    }
}
