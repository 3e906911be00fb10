/*
 * Loads a TrueType font image, either from a file or from the installed font behind a
 * System.Drawing.Font. It parses the table directory and the cmap, head, loca, hhea, maxp, hmtx,
 * name, OS/2 and post tables into objects. Both constructors fill the raw bytes and then call
 * Init, which derives PDF descriptor values, per-character advance widths and glyph ids from those
 * tables. A caller records the glyph ids it uses in ActiveGlyphs and then calls Subset, which
 * replaces Image with a smaller font holding only those glyphs and a fixed set of tables. A shared
 * _corrupted flag is set by empty data or by any failed table lookup; it makes Init skip the
 * derived values and makes Subset do nothing.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using Xceed.Pdf.Utils.Collections;
using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.TrueType
{
	using OutputStream = Xceed.Pdf.Utils.IO.OutputStream;
	public class Font
	{

		#region Constructors

		/// <summary>
		/// Reads the file into _image with a single Read call. An empty file leaves _image null and
		/// marks the font corrupted, so Init stops right after resetting its fields.
		/// </summary>
		public Font( string fileName )
		{
			_image = null;
			_imageSize = 0;
			_corrupted = false;

			FileStream stream = new FileStream( fileName, FileMode.Open, FileAccess.Read );

			_imageSize = ( int )stream.Length;

			if( _imageSize > 0 )
			{
				_image = new byte[ _imageSize ];
				stream.Read( _image, 0, _imageSize );
			}
			else
			{
				_image = null;
				_imageSize = 0;

				_corrupted = true;
			}

			stream.Close();

			Init();
		}

		/// <summary>
		/// Copies the raw font file that GDI holds for the given font. GetFontData with table 0,
		/// offset 0 and a null buffer returns the size of the whole font, and a second call with a
		/// buffer of that size fills it. A size of zero or less marks the font corrupted.
		/// </summary>
		public Font( System.Drawing.Font internalFont )
		{
			_image = null;
			_imageSize = 0;
			_corrupted = false;

			IntPtr screenDC = new IntPtr( 0 );
			IntPtr hDC = GetDC( screenDC );
			IntPtr hFont = internalFont.ToHfont();
			IntPtr hPrevObj = SelectObject( hDC, hFont );

			_imageSize = ( int )GetFontData( hDC, 0, 0, null, 0 );

			if( _imageSize > 0 )
			{
				_image = new byte[ _imageSize ];
				GetFontData( hDC, 0, 0, _image, _imageSize );
			}
			else
			{
				_image = null;
				_imageSize = 0;

				_corrupted = true;
			}

			// The previous object is selected back before DeleteObject because GDI must not delete
			// an object that is still selected into a device context. The HFONT returned by
			// ToHfont belongs to this code and has to be deleted here.
			SelectObject( hDC, hPrevObj );
			DeleteObject( hFont );
			ReleaseDC( screenDC, hDC );

			Init();
		}

		/// <summary>
		/// Resets every derived field so both constructors start from the same state, then parses
		/// the tables from _image. Each table lookup that fails sets _corrupted, and that skips the
		/// whole attribute block further down.
		/// </summary>
		private void Init()
		{
			_name = null;
			_ascent = 0.0f;
			_descent = 0.0f;
			_height = 0.0f;
			_style = FontStyle.Regular;
			_glyphWidths = new IntHash( 256 );
			_glyphIds = new IntHash( 256 );
			_activeGlyphs = new IntHash( 256 );
			_descriptor = new Descriptor();
			_symbolic = false;

			_directories = null;
			_tableCMap = null;
			_tableHead = null;
			_tableLoca = null;
			_tableHHea = null;
			_tableMaxP = null;
			_tableHMtx = null;
			_tableName = null;
			_tableOS2 = null;
			_tablePost = null;

			if( _corrupted )
				return;

			InputStream stream = new InputStream();

			// Populate directories.
			stream.Buffer = _image;
			stream.Position = 0;

			// sfnt version.
			stream.ReadUnsignedInt();

			int numTables = stream.ReadUnsignedShort();

			_directories = new DirectoryCollection();

			Directory directory = null;

			// The sfnt header holds a 4-byte version, the 2-byte table count and three more 2-byte
			// search fields. That is why reading jumps to offset 12, where the 16-byte directory
			// entries begin.
			stream.Position = 12; // 12 = header size

			for( int i = 0; i < numTables; ++i )
			{
				directory = new Directory();

				directory.Load( stream );
				_directories.Add( directory );
			}

			// Populate tables.
			int tableOffset = FindTablePosition( Defs.TagCMap );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tableCMap = new CMap();
				_tableCMap.Load( stream );
			}

			tableOffset = FindTablePosition( Defs.TagHead );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tableHead = new Head();
				_tableHead.Load( stream );
			}

			// loca is found through its directory entry because its entry count comes from the
			// table length. It must be loaded after head, whose IndexToLocFormat of 0 selects
			// 2-byte entries; for example, a 1202-byte short loca holds 601 offsets.
			directory = FindDirectory( Defs.TagLoca );
			if( directory != null )
			{
				stream.Position = ( int )directory.Offset;

				_tableLoca = new Loca();
				if( _tableHead.IndexToLocFormat == 0 )
				{
					_tableLoca.Short = true;
					_tableLoca.Length = ( int )( directory.Length / 2 );
				}
				else
				{
					_tableLoca.Short = false;
					_tableLoca.Length = ( int )( directory.Length / 4 );
				}

				_tableLoca.Load( stream );
			}

			tableOffset = FindTablePosition( Defs.TagHHea );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tableHHea = new HHea();
				_tableHHea.Load( stream );
			}

			tableOffset = FindTablePosition( Defs.TagMaxP );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tableMaxP = new MaxP();
				_tableMaxP.Load( stream );
			}

			// hhea and maxp are loaded first and handed to HMtx, because its Load needs
			// NumberOfHMetrics and NumGlyphs to know how many records to read.
			tableOffset = FindTablePosition( Defs.TagHMtx );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tableHMtx = new HMtx();

				_tableHMtx.HHea = _tableHHea;
				_tableHMtx.MaxP = _tableMaxP;

				_tableHMtx.Load( stream );
			}

			tableOffset = FindTablePosition( Defs.TagName );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tableName = new Name();
				_tableName.Load( stream );
			}

			tableOffset = FindTablePosition( Defs.TagOS2 );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tableOS2 = new OS2();
				_tableOS2.Load( stream );
			}

			tableOffset = FindTablePosition( Defs.TagPost );
			if( tableOffset >= 0 )
			{
				stream.Position = tableOffset;

				_tablePost = new Post();
				_tablePost.Load( stream );
			}

			if( !_corrupted )
			{
				// Prepare basic font attributes.
				if( _tableName.Names[ 6 ].Length != 0 )
				{
					// Name entry 6 becomes the font name and the descriptor FontName only when it
					// is non-empty; otherwise _name stays null.
					_name = _tableName.Names[ 6 ];
					_descriptor.FontName = _name;
				}

				// Ascent, descent and height are fractions of the em taken from the Windows
				// metrics. For example, usWinAscent 1854 and usWinDescent 434 over 2048 units give
				// about 0.905, 0.212 and 1.117.
				if( _tableHead.UnitsPerEm != 0 )
				{
					_ascent = ( float )_tableOS2.USWinAscent / ( float )_tableHead.UnitsPerEm;
					_descent = ( float )_tableOS2.USWinDescent / ( float )_tableHead.UnitsPerEm;
					_height = ( float )( _tableOS2.USWinAscent + _tableOS2.USWinDescent ) / ( float )_tableHead.UnitsPerEm;
				}

				_descriptor.FontAscent = ValueToPoints( _tableOS2.STypoAscender, true );
				_descriptor.FontDescent = ValueToPoints( _tableOS2.STypoDescender, true );

				if( _tableOS2.SCapHeight > 0 )
					_descriptor.FontCapHeight = _tableOS2.SCapHeight;

				// The weight class is divided by 65 as an integer before the cast. So 400 gives 6,
				// and the stem width becomes 50 + 36 = 86 after adding 0.5 and truncating.
				float stemValue = ( float )( _tableOS2.USWeightClass / 65 );
				_descriptor.FontStemVertical = ( int )( 50 + stemValue * stemValue + 0.5f );

				int x = ValueToPoints( _tableHead.XMin, true );
				int y = ValueToPoints( _tableHead.YMin, true );
				int width = ValueToPoints( _tableHead.XMax, true ) - x;
				int height = ValueToPoints( _tableHead.YMax, true ) - y;

				_descriptor.FontBBox = new RectangleF( x, y, width, height );
				// The post italicAngle is a 16.16 fixed value, so dividing by 0x10000 turns
				// -786432 into -12.0 degrees.
				_descriptor.FontItalicAngle = ( float )_tablePost.ItalicAngle / ( float )0x10000;

				bool isFixedPitch = ( _tablePost.IsFixedPitch != 0 );
				// Flags are built as PDF font descriptor bits, starting as nonsymbolic. A Windows
				// cmap subtable with encoding 0 swaps that for symbolic and also sets _symbolic.
				uint flags = ( uint )32; // Nonsymbolic.

				if( ( _tableCMap.Win != null )
					&& ( _tableCMap.Win.EncodingId == 0 ) ) // Symbol.
				{
					flags |= 4; // Symbolic.
					flags &= ~( uint )32; // Nonsymbolic.
					_symbolic = true;
				}

				if( isFixedPitch )
					flags |= 1; // FixedPitch.

				// fsSelection bit 0 means italic and bit 5 means bold. These become descriptor
				// bits 0x40 and 0x40000, and the same bits set _style at the end.
				if( ( _tableOS2.FSSelection & 1 ) == 1 ) // Italic
					flags |= 0x40; // Italic.

				if( ( _tableOS2.FSSelection & 32 ) == 32 ) // Bold
					flags |= 0x40000; // Bold.

				_descriptor.FontFlags = flags;

				// Prepare glyph widths and ids tables. Using the CMAP table
				int p;
				int numberOfHMetrics = _tableHHea.NumberOfHMetrics;

				// Walks every segment of the Windows format 4 subtable and maps each code from the
				// segment's start count to its end count onto a glyph id.
				if( _tableCMap.Win != null )
				{
					int containerIndex = 0;
					int containerCount = _tableCMap.Win.SegCountX2 / 2;
					// The subtable has 16 fixed bytes plus four arrays of segCount 2-byte values,
					// and the rest of its length is the glyph id array. For example, length 1000
					// with 20 segments leaves (1000 - 176) / 2 = 412 entries.
					int containItems = ( _tableCMap.Win.Length - ( 16 + 8 * containerCount ) ) / 2;

					bool backwardsCompatibility = false;

					// For an OS/2 version 0 font, or one with the top bit of the first code page
					// range set, codes 0xF000 to 0xF0FF are folded to 0x00 to 0xFF below. Such
					// codes can then be looked up as ordinary single-byte characters.
					if( _tableOS2.Version == 0 )
					{
						backwardsCompatibility = true;
					}
					else if( ( _tableOS2.Version > 0 )
						&& ( ( _tableOS2.ULCodePageRange[ 0 ] & 0x80000000 ) == 0x80000000 ) )
					{
						backwardsCompatibility = true;
					}

					while( containerIndex < containerCount )
					{
						int start = _tableCMap.Win.StartCount[ containerIndex ];
						int end = _tableCMap.Win.EndCount[ containerIndex ];
						int glyph;

						for( int unicode = start; unicode <= end; ++unicode )
						{
							// With a zero range offset, the glyph is the code plus idDelta modulo
							// 65536; for example, code 0x41 with delta -29 gives glyph 36.
							if( _tableCMap.Win.IdRangeOffs[ containerIndex ] == 0 )
							{
								glyph = unicode + _tableCMap.Win.IdDelta[ containerIndex ];
								glyph = glyph & 0xffff;
							}
							else
							{
								// A nonzero range offset counts bytes from this segment's own slot
								// in the range offset array. Halving it and subtracting the
								// segCount - containerIndex slots that remain before the glyph
								// array gives an index into GlyphIdArray. Indices out of range and
								// zero entries both leave glyph 0.
								p = ( _tableCMap.Win.IdRangeOffs[ containerIndex ] / 2 )
									 + ( unicode - start )
									 - ( containerCount - containerIndex );

								glyph = 0;

								if( ( p >= 0 ) && ( p < containItems ) )
								{
									if( _tableCMap.Win.GlyphIdArray[ p ] != 0 )
									{
										glyph = ( _tableCMap.Win.GlyphIdArray[ p ] + _tableCMap.Win.IdDelta[ containerIndex ] ) & 0xffff;
									}
								}
							}

							int metric = glyph;
							// Glyph ids at or above numberOfHMetrics share the last hmtx advance
							// width, so the index is clamped. With zero metrics it becomes -1 and
							// the character is skipped.
							if( metric >= numberOfHMetrics )
								metric = numberOfHMetrics - 1;

							if( metric >= 0 )
							{
								char ch = ( char )unicode;

								// Convert 0xf0xx to 0xxx.
								if( backwardsCompatibility )
								{
									if( ( unicode >= 0xf000 )
										&& ( unicode <= 0xf0ff ) )
									{
										ch = ( char )( unicode - 0xf000 );
									}
								}

								_glyphWidths.Add( ch, ValueToPoints( _tableHMtx.Metrics[ metric ].AdvanceWidth, false ) );
								_glyphIds.Add( ch, glyph );
							}
						}

						++containerIndex;
					}
				}

				// The Mac subtable is read as a 256-entry byte-code table. It only fills
				// characters the Windows subtable left unmapped, so Windows entries win for codes
				// below 256.
				if( _tableCMap.Mac != null )
				{
					for( int unicode = 0; unicode < 256; ++unicode )
					{
						char ch = ( char )unicode;

						int glyph = _tableCMap.Mac.GlyphIdArray[ unicode ];

						int metric = glyph;
						if( metric >= numberOfHMetrics )
							metric = numberOfHMetrics - 1;

						if( metric >= 0 )
						{
							if( !_glyphWidths.Contains( ch ) )
							{
								_glyphWidths.Add( ch, ValueToPoints( _tableHMtx.Metrics[ metric ].AdvanceWidth, false ) );
							}

							if( !_glyphIds.Contains( ch ) )
							{
								_glyphIds.Add( ch, glyph );
							}
						}
					}
				}

				// Prepare basic font style.
				if( ( flags & 0x40000 ) == 0x40000 ) // Bold
					_style |= FontStyle.Bold;

				if( ( flags & 0x40 ) == 0x40 ) // Italic
					_style |= FontStyle.Italic;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the byte offset of the table with the matching tag, or -1. A missing tag also
		/// sets _corrupted as a side effect, both during Init and during Subset.
		/// </summary>
		public int FindTablePosition( byte[] tag )
		{
			int offset = -1;

			int i = _directories.IndexOf( tag );

			if( i >= 0 )
				offset = ( int )_directories[ i ].Offset;
			else
				_corrupted = true;

			return offset;
		}

		/// <summary>
		/// Same lookup as FindTablePosition, but returns the whole directory entry or null, and
		/// also sets _corrupted on a miss.
		/// </summary>
		public Directory FindDirectory( byte[] tag )
		{
			Directory directory = null;

			int i = _directories.IndexOf( tag );

			if( i >= 0 )
				directory = _directories[ i ];
			else
				_corrupted = true;

			return directory;
		}

		/// <summary>
		/// Scales a font-unit value to an em of 1000 units and returns 0 when unitsPerEm is zero.
		/// With round set, it moves the value 0.5 away from zero before truncating, so 1638 over
		/// 2048 units gives 800 and -434 gives -212.
		/// </summary>
		public int ValueToPoints( int value, bool round )
		{
			int points = 0;

			if( _tableHead.UnitsPerEm != 0 )
			{
				float tmp = ( float )( value * 1000 ) / ( float )_tableHead.UnitsPerEm;

				if( round )
				{
					if( tmp < 0 )
						tmp -= 0.5f;
					else
						tmp += 0.5f;
				}

				points = ( int )tmp;
			}

			return points;
		}

		/// <summary>
		/// Rebuilds _image so it holds glyph data only for the ids in _activeGlyphs plus glyph 0.
		/// The original glyph numbering is kept, so existing glyph ids stay valid. It does nothing
		/// for a corrupted font or one without glyf. Afterwards Image and ImageSize describe the
		/// new font, while the parsed table objects still describe the original.
		/// </summary>
		public void Subset()
		{
			if( _corrupted )
				return;

			int i, j, glyf, nextGlyph, prevGlyph, glyfSize, contourItems, compGlyph, compositeFlags;
			int index, glyfOffset, tmp;

			glyf = FindTablePosition( Defs.TagGlyf );

			if( glyf < 0 )
				return;

			IntArray g = _activeGlyphs.Keys();

			// Glyph 0 is always kept because the cmap decoding in Init maps unmatched codes to it.
			compGlyph = 0;

			if( !_activeGlyphs.Contains( compGlyph ) )
			{
				_activeGlyphs.Add( compGlyph, compGlyph );
				g.Add( compGlyph );
			}

			InputStream stream = new InputStream();

			stream.Buffer = _image;
			stream.Position = glyf;

			j = 0;
			contourItems = g.Size;

			// Scans only the glyphs present when the scan starts; a glyph whose two loca offsets
			// are equal has no data. For a composite glyph (negative contour count), each
			// component id is added to _activeGlyphs and to g so that its outline is copied as
			// well.
			while( j < contourItems )
			{
				compGlyph = g[ j ];

				nextGlyph = _tableLoca.Offsets[ compGlyph + 1 ];
				prevGlyph = _tableLoca.Offsets[ compGlyph ];

				if( nextGlyph != prevGlyph )
				{
					stream.Position = glyf + prevGlyph;

					// contours count
					int i16 = stream.ReadShort();
					if( i16 < 0 ) // Composite glyph
					{
						// Skips the 8-byte bounding box that follows the contour count.
						stream.Position += 8;
						bool more = true;
						while( more )
						{
							compositeFlags = stream.ReadUnsignedShort();
							compGlyph = stream.ReadUnsignedShort();

							if( !_activeGlyphs.Contains( compGlyph ) )
							{
								_activeGlyphs.Add( compGlyph, compGlyph );
								g.Add( compGlyph );
							}

							if( ( compositeFlags & 0x0001 ) != 0 ) // Args are 16-bit.
								stream.Position += 4;
							else
								stream.Position += 2;

							if( ( compositeFlags & 0x0008 ) != 0 ) // One number for x and y scale.
								stream.Position += 2;
							else if( ( compositeFlags & 0x0040 ) != 0 ) // Two numbers for x and y scale.
								stream.Position += 4;
							else if( ( compositeFlags & 0x0080 ) != 0 ) // One number for each x and y scale.
								stream.Position += 8;

							if( ( compositeFlags & 0x0020 ) == 0 ) // More flag.
								more = false;
						}
					}
				}

				++j;
			}

			// Sorting lets the copy loop below walk g in step with ascending glyph ids, advancing
			// index only on a match.
			g.Sort();

			glyfSize = 0;

			i = 0;
			contourItems = g.Size;

			while( i < contourItems )
			{
				compGlyph = g[ i ];
				glyfSize += _tableLoca.Offsets[ compGlyph + 1 ] - _tableLoca.Offsets[ compGlyph ];
				++i;
			}

			// realGlyfSize keeps the unpadded length for the directory entry, while the buffer is
			// rounded up; for example, 1001 bytes become a 1004-byte buffer.
			int realGlyfSize = glyfSize;
			// Length must be multiple of 4. Add padding.
			glyfSize = ( glyfSize + 3 ) & ~3;

			byte[] subsetGlyfTableImage = new byte[ glyfSize ];

			// Holds one offset per original loca entry. A glyph that is not kept gets the same
			// offset as the next one, which gives it zero length, and the final entry ends up as
			// the total size of the copied data.
			int[] subsetOffsetTable = new int[ _tableLoca.Length ];

			// Fill-in the glyph table.
			index = 0;
			glyfOffset = 0;
			j = 0;
			contourItems = subsetOffsetTable.Length;

			while( j < contourItems )
			{
				subsetOffsetTable[ j ] = glyfOffset;

				if( ( index < g.Size ) && ( g[ index ] == j ) )
				{
					// copy glyph data
					++index;

					nextGlyph = _tableLoca.Offsets[ j + 1 ];
					prevGlyph = _tableLoca.Offsets[ j ];
					tmp = nextGlyph - prevGlyph;

					if( tmp > 0 )
					{
						stream.Position = glyf + prevGlyph;
						stream.ReadBlock( subsetGlyfTableImage, glyfOffset, tmp );

						glyfOffset += tmp;
					}
				}

				++j;
			}

			// Prepare loca table.
			glyfSize = 0;

			// Short loca entries store half the byte offset, so an offset of 1200 is written as
			// 600.
			if( _tableLoca.Short )
				glyfSize = subsetOffsetTable.Length * 2;
			else
				glyfSize = subsetOffsetTable.Length * 4;

			// Length must be multiple of 4. Add padding.
			int realLocaSize = glyfSize;
			glyfSize = ( glyfSize + 3 ) & ~3;

			byte[] subsetLocaTableImage = new byte[ glyfSize ];
			OutputStream locaStream = new OutputStream();

			i = 0;
			contourItems = subsetOffsetTable.Length;

			while( i < contourItems )
			{
				if( _tableLoca.Short )
					locaStream.WriteUnsignedShort( ( ushort )( subsetOffsetTable[ i ] >> 1 ) );
				else
					locaStream.WriteUnsignedInt( ( uint )subsetOffsetTable[ i ] );

				++i;
			}

			// The encoded offsets go into a zero-filled buffer padded to a multiple of 4, while
			// realLocaSize keeps the unpadded length for the directory entry.
			System.Array.Copy( locaStream.Buffer, 0, subsetLocaTableImage, 0, locaStream.Size );

			// Prepare subset table list starting with mandatory tables.
			Xceed.Pdf.Utils.Collections.Array tagValues = new Xceed.Pdf.Utils.Collections.Array();

			// The subset keeps only these ten tags, listed in ascending tag order, and the
			// directory written below follows that order. A tag the source font lacks is left out
			// of the count and skipped in both passes.
			tagValues.Add( Defs.TagCMap );
			tagValues.Add( Defs.TagCVT );
			tagValues.Add( Defs.TagFPGM );
			tagValues.Add( Defs.TagGlyf );
			tagValues.Add( Defs.TagHead );
			tagValues.Add( Defs.TagHHea );
			tagValues.Add( Defs.TagHMtx );
			tagValues.Add( Defs.TagLoca );
			tagValues.Add( Defs.TagMaxP );
			tagValues.Add( Defs.TagPrep );

			int tableCount = 0;

			i = 0;
			contourItems = tagValues.Size;

			while( i < contourItems )
			{
				byte[] tagValue = ( byte[] )tagValues[ i ];

				Directory directory = FindDirectory( tagValue );

				if( directory != null )
					++tableCount;

				++i;
			}

			// Font directory
			OutputStream subsetStream = new OutputStream();

			// Writes the 12-byte header: version 1.0 and the table count, then searchRange as 16
			// times 2 to the entrySelector, entrySelector itself, and rangeShift as 16 times the
			// table count minus searchRange. entrySelector comes from a table indexed by
			// tableCount.
			subsetStream.WriteUnsignedInt( 0x00010000 ); // version
			subsetStream.WriteUnsignedShort( ( ushort )tableCount );


			int entrySelector = Defs.EntrySelector[ tableCount ];

			subsetStream.WriteUnsignedShort( ( ushort )( ( 1 << entrySelector ) * 16 ) );
			subsetStream.WriteUnsignedShort( ( ushort )entrySelector );
			subsetStream.WriteUnsignedShort( ( ushort )( ( tableCount - ( 1 << entrySelector ) ) * 16 ) );

			// Font tables
			int offset = 16 * tableCount + 12;

			// Table data starts after the header and 16 bytes per directory entry. Each entry
			// records the unpadded length while offset advances by the padded one, so a 1001-byte
			// glyf moves the next table's offset by 1004.
			i = 0;
			contourItems = tagValues.Size;

			while( i < contourItems )
			{
				byte[] tagValue = ( byte[] )tagValues[ i ];

				Directory directory = this.FindDirectory( tagValue );
				if( directory != null )
				{
					subsetStream.WriteBlock( tagValue );

					// glyf and loca get checksums computed over their new padded images. Every
					// other table keeps the checksum and length from the source directory, because
					// its bytes are copied unchanged.
					if( Utils.Equal( tagValue, Defs.TagGlyf ) )
					{
						subsetStream.WriteUnsignedInt( ( uint )Utils.Checksum( subsetGlyfTableImage ) );
						tmp = realGlyfSize;
					}
					else if( Utils.Equal( tagValue, Defs.TagLoca ) )
					{
						subsetStream.WriteUnsignedInt( ( uint )Utils.Checksum( subsetLocaTableImage ) );
						tmp = realLocaSize;
					}
					else
					{
						subsetStream.WriteUnsignedInt( directory.Checksum );
						tmp = ( int )directory.Length;
					}

					subsetStream.WriteUnsignedInt( ( uint )( offset ) );
					subsetStream.WriteUnsignedInt( ( uint )( tmp ) );

					// Padding
					tmp = ( tmp + 3 ) & ~3;

					offset += tmp;
				}

				++i;
			}

			// The second pass writes the table bodies in the same order as the directory entries,
			// so each body lands at the offset recorded for it. Copied tables are read into
			// buffers rounded up to a multiple of 4, which leaves the padding bytes zero.
			i = 0;
			contourItems = tagValues.Size;

			while( i < contourItems )
			{
				byte[] tagValue = ( byte[] )tagValues[ i ];
				Directory directory = this.FindDirectory( tagValue );
				if( directory != null )
				{
					if( Utils.Equal( tagValue, Defs.TagGlyf ) )
					{
						subsetStream.WriteBlock( subsetGlyfTableImage );
						subsetGlyfTableImage = null;
					}
					else if( Utils.Equal( tagValue, Defs.TagLoca ) )
					{
						subsetStream.WriteBlock( subsetLocaTableImage );
						subsetLocaTableImage = null;
					}
					else
					{
						tmp = ( int )directory.Length;
						tmp = ( tmp + 3 ) & ~3;

						byte[] tableImage = new byte[ tmp ];

						stream.Position = ( int )directory.Offset;
						stream.ReadBlock( tableImage, ( int )( directory.Length ) );

						subsetStream.WriteBlock( tableImage );

						tableImage = null;
					}
				}

				++i;
			}

			_image = subsetStream.Buffer;
			_imageSize = subsetStream.Size;
		}

		/// <summary>
		/// Returns a glyph name for a character: the matching UnicodeDefs.AGLMap entry found by
		/// linear search, otherwise "g" followed by the glyph id for characters above 255,
		/// otherwise "bullet".
		/// </summary>
		public String AGLName( char ch )
		{
			// Check AGL Global Names table first.
			int aglCount = UnicodeDefs.AGLMap.Length;

			for( int i = 0; i < aglCount; ++i )
			{
				UnicodeDefs.AGLItem item = UnicodeDefs.AGLMap[ i ];

				if( item.GlyphCode == ch )
					return item.GlyphName;
			}

			// Unable to translate character into glyph name, check if there is a reference in the font itself.
			if( ch > 255 )
			{
				// Glyph names may be hex codes, g77, char name, whatever.
				int glyphId = _glyphIds.Value( ch );
				return "g" + glyphId;
			}

			return "bullet";
		}

		/// <summary>
		/// Returns the width in 1/1000 em from the table built from the cmap. A character the font
		/// does not map gets 1000, which is a full em.
		/// </summary>
		public Int32 GlyphWidth( char ch )
		{
			if( _glyphWidths.Contains( ch ) )
				return _glyphWidths.Value( ch );

			return 1000;
		}

		public Int32 GlyphId( char ch )
		{
			return _glyphIds.Value( ch );
		}
		#endregion

		#region API Calls win32

		[DllImport( "user32.dll" )]
		private static extern IntPtr GetDC( IntPtr hWnd );

		[DllImport( "user32.dll" )]
		private static extern IntPtr ReleaseDC( IntPtr hWnd, IntPtr hDC );

		[DllImport( "gdi32.dll" )]
		private static extern IntPtr SelectObject( IntPtr hDC, IntPtr hGDIObj );

		[DllImport( "gdi32.dll" )]
		private static extern IntPtr DeleteObject( IntPtr hGDIObj );

		[DllImport( "gdi32.dll" )]
		private static extern IntPtr GetFontData( IntPtr hDC, int table, int offset, [Out, In] byte[] buffer, int length );

		#endregion

		#region Properties

		public byte[] Image
		{
			get
			{
				return _image;
			}
		}

		public int ImageSize
		{
			get
			{
				return _imageSize;
			}
		}

		public DirectoryCollection Directories
		{
			get
			{
				return _directories;
			}
		}

		public CMap TableCMap
		{
			get
			{
				return _tableCMap;
			}
		}

		public Head TableHead
		{
			get
			{
				return _tableHead;
			}
		}

		public Loca TableLoca
		{
			get
			{
				return _tableLoca;
			}
		}

		public HHea TableHHea
		{
			get
			{
				return _tableHHea;
			}
		}

		public MaxP TableMaxP
		{
			get
			{
				return _tableMaxP;
			}
		}

		public HMtx TableHMtx
		{
			get
			{
				return _tableHMtx;
			}
		}

		public Name TableName
		{
			get
			{
				return _tableName;
			}
		}

		public OS2 TableOS2
		{
			get
			{
				return _tableOS2;
			}
		}

		public Post TablePost
		{
			get
			{
				return _tablePost;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public float Ascent
		{
			get
			{
				return _ascent;
			}
		}

		public float Descent
		{
			get
			{
				return _descent;
			}
		}

		public float Height
		{
			get
			{
				return _height;
			}
		}

		public FontStyle Style
		{
			get
			{
				return _style;
			}
		}

		public IntHash GlyphWidths
		{
			get
			{
				return _glyphWidths;
			}
		}

		public IntHash GlyphIds
		{
			get
			{
				return _glyphIds;
			}
		}

		/// <summary>
		/// Glyph ids to keep, each stored as both key and value. Fill this before calling Subset,
		/// which adds glyph 0 and any composite components it finds.
		/// </summary>
		public IntHash ActiveGlyphs
		{
			get
			{
				return _activeGlyphs;
			}
		}

		public Descriptor Descriptor
		{
			get
			{
				return _descriptor;
			}
		}

		public bool Symbolic
		{
			get
			{
				return _symbolic;
			}
		}

		public bool Corrupted
		{
			get
			{
				return _corrupted;
			}
		}

		#endregion

		#region Fields

		private byte[] _image;
		private int _imageSize;
		private DirectoryCollection _directories;
		private CMap _tableCMap;
		private Head _tableHead;
		private Loca _tableLoca;
		private HHea _tableHHea;
		private MaxP _tableMaxP;
		private HMtx _tableHMtx;
		private Name _tableName;
		private OS2 _tableOS2;
		private Post _tablePost;

		private String _name;
		private float _ascent;
		private float _descent;
		private float _height;
		private FontStyle _style;
		/// <summary>
		/// _glyphWidths maps characters to truncated advance widths in 1/1000 em, and _glyphIds
		/// maps them to glyph ids; Init fills both from the cmap.
		/// </summary>
		private IntHash _glyphWidths;
		private IntHash _glyphIds;
		private IntHash _activeGlyphs;
		private Descriptor _descriptor;
		private bool _symbolic;

		private bool _corrupted;

		#endregion
	}
}
