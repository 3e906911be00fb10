/*
 * WMF (Windows MetaFile) unit
 */

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;

using Xceed.Pdf.Utils.IO;

namespace Xceed.Pdf.Utils.WMF
{

	/// <summary>
	/// Replays a Windows metafile from Stream as drawing calls on Callback. It keeps a GDI-like
	/// device context in a State object, a stack of saved States and a table of created objects
	/// addressed by index. Stream and Callback must be set before Playback is called. Scale is read
	/// when Playback derives the scale factors, while X and Y are read each time a coordinate is
	/// translated.
	/// </summary>
	public class Metafile
	{
		// stream and callback
		InputStream _stream;
		ICallback _callback;
		IFontMapper _fontMapper;
		// converted data
		float _x;
		float _y;
		float _scale;
		/// <summary>
		/// Becomes true once ScaleX/ScaleY have been derived, either from the placeable header or
		/// from the first SETWINDOWEXT. Later window extents then change ExtentX/ExtentY but leave
		/// the scale factors as they are.
		/// </summary>
		bool _measured;
		/// <summary>
		/// When true, DrawText draws each string in one call even if EXTTEXTOUT supplied
		/// per-character advances.
		/// </summary>
		bool _ignoreDeltas;
		// state
		State _state;
		/// <summary>
		/// Copies pushed by SAVEDC and popped by RESTOREDC, kept in step with the callback's own
		/// SaveState/RestoreState.
		/// </summary>
		Xceed.Pdf.Utils.Collections.Stack _states;
		/// <summary>
		/// Object table: the indices used by SELECTOBJECT and DELETEOBJECT refer to slots here, and
		/// deleted slots hold null until Add reuses them.
		/// </summary>
		Xceed.Pdf.Utils.Collections.Array _content;

		public Metafile()
		{
			_stream = null;
			_callback = null;
			_fontMapper = null;
			// converted data
			_x = 0;
			_y = 0;
			_scale = 100;
			_measured = false;
			_ignoreDeltas = false;
			// state
			_state = new State();
			// TranslateX/TranslateY read X and Y through this back reference, so it must be set on
			// every state that is used.
			_state.Metafile = this;
			_state.Font = new Font();
			_state.Brush = new Brush();
			_state.Pen = new Pen();
			_states = new Xceed.Pdf.Utils.Collections.Stack();
			_content = new Xceed.Pdf.Utils.Collections.Array(50);
		}

		/* *** properties *** */

		public InputStream Stream
		{
			get
			{
				return _stream;
			}
			set
			{
				_stream = value;
			}
		}

		public ICallback Callback
		{
			get
			{
				return _callback;
			}
			set
			{
				_callback = value;
			}
		}

		public IFontMapper FontMapper
		{
			get
			{
				return _fontMapper;
			}
			set
			{
				_fontMapper = value;
			}
		}

		public float X
		{
			get
			{
				return _x;
			}
			set
			{
				_x = value;
			}
		}

		public float Y
		{
			get
			{
				return _y;
			}
			set
			{
				_y = value;
			}
		}

		/// <summary>
		/// A percentage applied only when Playback derives ScaleX/ScaleY. Changing it after that
		/// point leaves the derived scale untouched.
		/// </summary>
		public float Scale
		{
			get
			{
				return _scale;
			}
			set
			{
				// Zero or negative values are ignored and the previous scale is kept, which also
				// keeps the scale factors from becoming zero.
				if (value > 0)
				{
					_scale = value;
				}
			}
		}

		public bool IgnoreDeltas
		{
			get
			{
				return _ignoreDeltas;
			}
			set
			{
				_ignoreDeltas = value;
			}
		}

		/* *** methods *** */

		public void Playback()
		{
			// load header
			uint value = _stream.ReadUnsignedInt();
			// A placeable header supplies a bounding box in logical units and a units-per-inch
			// value, which together fix the output size in points.
			if (value == 2596720087)
			{
				// placeable metafile
				_stream.Position += 2; // handle
				float left = _stream.ReadShort();
				float top = _stream.ReadShort();
				float right = _stream.ReadShort();
				float bottom = _stream.ReadShort();
				float width = right - left;
				float height = bottom - top;
				float unitsPerInch = _stream.ReadShort();
				// validate data
				if ((width == 0) || (height == 0) || (unitsPerInch == 0))
				{
					return;
				}
				// percalculate
				_state.OffsetX = left;
				_state.OffsetY = top;
				_state.ExtentX = width;
				_state.ExtentY = height;
				// Example: a bounding box of 0,0 to 2880,1440 at 1440 units per inch with Scale
				// 100 gives ScaleX = (2880/1440)*72/100*100 = 144. TranslateX then maps 0..2880
				// onto X..X+144.
				_state.ScaleX = (width / unitsPerInch) * 72F / 100F * _scale;
				_state.ScaleY = (height / unitsPerInch) * 72F / 100F * _scale;
				_measured = true;
				// The placeable path has consumed 16 bytes so far. Skipping 10 more passes the
				// rest of that header and the first 4 bytes of the standard header, which is where
				// the plain path also stands after its first read.
				_stream.Position += 10; // checksum
			}
			// read file header
			_stream.Position += 14;
		
			// read records
			while (_stream.Position < _stream.Length)
			{
				// ntype is the record's start offset, not its type; the end offset is computed
				// from it.
				int ntype = _stream.Position;
				int nsize = _stream.ReadInt();
				// nsize counts 16-bit words, including the size and function fields. Example:
				// nsize 5 at offset 100 gives nend 110, where the next record starts.
				int nend = ntype + (nsize * 2);
				// invalid record
				if (nsize < 3)
				{
					return;
				}

				float x1, y1, x2, y2, x3, y3, x4, y4, width, height;
				System.Drawing.Brush brush = null;
				Brush newBrush;

				// The function number selects the handler. Unknown records read nothing more and
				// are skipped when the position is reset to nend.
				int feature = _stream.ReadShort();
				switch (feature)
				{
					// ARC
					case 2071:
						// Parameters are stored last to first: end point, start point, then
						// bottom, right, top, left. Each variable therefore holds the opposite
						// axis from its letter; for example x1 is the translated end y and y4 is
						// the translated left.
						x1 = _state.TranslateY(_stream.ReadShort());
						y1 = _state.TranslateX(_stream.ReadShort());
						x2 = _state.TranslateY(_stream.ReadShort());
						y2 = _state.TranslateX(_stream.ReadShort());
						x3 = _state.TranslateY(_stream.ReadShort());
						y3 = _state.TranslateX(_stream.ReadShort());
						x4 = _state.TranslateY(_stream.ReadShort());
						y4 = _state.TranslateX(_stream.ReadShort());
						// The centre of the bounding box. The dy arguments are the centre minus
						// the point, which flips the downward y axis so that angles grow
						// counterclockwise.
						float x01 = (y4 + y3) / 2;
						float y01 = (x4 + x3) / 2;
						float angle1 = Utils.Angle(0, 0, y2 - x01, y01 - x2);
						float angle2 = Utils.Angle(0, 0, y1 - x01, y01 - x1);
						float left = y4;
						float top = x4;
						width = y3 - y4;
						height = x3 - x4;
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						// Example: if the start point lies straight right of the centre and the
						// end point straight above it, angle1 is 0 and angle2 is 90.
						_callback.DrawArc(left, top, width, height, angle1, angle2);
						break;
					// CHORD
					case 2096:
						x1 = _state.TranslateY(_stream.ReadShort());
						y1 = _state.TranslateX(_stream.ReadShort());
						x2 = _state.TranslateY(_stream.ReadShort());
						y2 = _state.TranslateX(_stream.ReadShort());
						x3 = _state.TranslateY(_stream.ReadShort());
						y3 = _state.TranslateX(_stream.ReadShort());
						x4 = _state.TranslateY(_stream.ReadShort());
						y4 = _state.TranslateX(_stream.ReadShort());
						float centerX1 = (y4 + y3) / 2;
						float centerY1 = (x4 + x3) / 2;
						float startAngle1 = Utils.Angle(0, 0, y2 - centerX1, centerY1 - x2);
						float endAngle1 = Utils.Angle(0, 0, y1 - centerX1, centerY1 - x1);
						// Each filled shape gets a fresh brush built from the current state,
						// selected together with the current pen, and disposed after the fill.
						brush = _state.Brush.InternalBrush(_state);
						_callback.SelectBrush(brush);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.FillChord(y4, x4, y3 - y4, x3 - x4, startAngle1, endAngle1);
						if (brush != null)
						{
							brush.Dispose();
						}
						break;
					// PIE
					case 2074:
						x1 = _state.TranslateY(_stream.ReadShort());
						y1 = _state.TranslateX(_stream.ReadShort());
						x2 = _state.TranslateY(_stream.ReadShort());
						y2 = _state.TranslateX(_stream.ReadShort());
						x3 = _state.TranslateY(_stream.ReadShort());
						y3 = _state.TranslateX(_stream.ReadShort());
						x4 = _state.TranslateY(_stream.ReadShort());
						y4 = _state.TranslateX(_stream.ReadShort());
						float centerX2 = (y4 + y3) / 2;
						float centerY2 = (x4 + x3) / 2;
						float startAngle2 = Utils.Angle(0, 0, y2 - centerX2, centerY2 - x2);
						float endAngle2 = Utils.Angle(0, 0, y1 - centerX2, centerY2 - x1);
						brush = _state.Brush.InternalBrush(_state);
						_callback.SelectBrush(brush);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.FillArc(y4, x4, y3 - y4, x3 - x4, startAngle2, endAngle2);
						if (brush != null)
						{
							brush.Dispose();
						}
						break;
					// POLYGON
					case 804:
						// Point count, then count pairs of 16-bit x and y (4 bytes each). Fits
						// stops playback before a truncated count can allocate or read past the
						// stream.
						int count = _stream.ReadShort();
						if (!Fits(count, 4))
						{
							return;
						}
						PointF[] points1 = new PointF[count];
						for (int i = 0; i < count; i++)
						{
							int x = _stream.ReadShort();
							int y = _stream.ReadShort();
							if (i == 0)
							{
								// The first vertex, in untranslated logical units, becomes the
								// current position.
								_state.Position = new PointF(x, y);
							}
							points1[i].X = _state.TranslateX(x);
							points1[i].Y = _state.TranslateY(y);
						}
						brush = _state.Brush.InternalBrush(_state);
						_callback.SelectBrush(brush);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.FillPolygon(points1);
						if (brush != null)
						{
							brush.Dispose();
						}
						break;
					// POLYLINE
					case 805:
						int count2 = _stream.ReadShort();
						if (!Fits(count2, 4))
						{
							return;
						}
						PointF[] points2 = new PointF[count2];
						for (int i = 0; i < count2; i++)
						{
							int x = _stream.ReadShort();
							int y = _stream.ReadShort();
							// For polylines the last vertex becomes the current position instead,
							// so a following LINETO continues from the end of the line.
							if (i == (count2 - 1))
							{
								_state.Position = new PointF(x, y);
							}
							points2[i].X = _state.TranslateX(x);
							points2[i].Y = _state.TranslateY(y);
						}
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.DrawLines(points2);
						break;
					// POLYPOLYGON
					case 1336:
						// Polygon count, then one 16-bit vertex count per polygon (2 bytes each),
						// then all vertices polygon by polygon.
						int count3 = _stream.ReadShort();
						if (!Fits(count3, 2))
						{
							return;
						}
						int[] counts = new int[count3];
						for (int i = 0; i < count3; i++)
						{
							counts[i] = _stream.ReadShort();
						}
						Xceed.Pdf.Utils.Collections.Array pointsArray = new Xceed.Pdf.Utils.Collections.Array();
						for (int i = 0; i < count3; i++)
						{
							int pointCount = counts[i];
							if (!Fits(pointCount, 4))
							{
								return;
							}
							PointF[] points = new PointF[pointCount];
							for (int j = 0; j < pointCount; j++)
							{
								int x = _stream.ReadShort();
								int y = _stream.ReadShort();
								if (j == 0)
								{
									_state.Position = new PointF(x, y);
								}
								points[j].X = _state.TranslateX(x);
								points[j].Y = _state.TranslateY(y);
							}
							pointsArray.Add(points);
						}
						brush = _state.Brush.InternalBrush(_state);
						_callback.SelectBrush(brush);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						// Each point array becomes one subpath, so holes and overlaps follow the
						// fill mode set by SETPOLYFILLMODE.
						_callback.FillPath(0, 0, pointsArray);
						if (brush != null)
						{
							brush.Dispose();
						}
						break;
					// RECTANGLE
					case 1051:
						// Stored as bottom, right, top, left, so left1 is the last value read and
						// width1 is right minus left.
						x1 = _state.TranslateY(_stream.ReadShort());
						y1 = _state.TranslateX(_stream.ReadShort());
						x2 = _state.TranslateY(_stream.ReadShort());
						y2 = _state.TranslateX(_stream.ReadShort());
						float left1 = y2;
						float top1 = x2;
						float width1 = y1 - y2;
						float height1 = x1 - x2;
						brush = _state.Brush.InternalBrush(_state);
						_callback.SelectBrush(brush);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.FillRectangle(left1, top1, width1, height1);
						if (brush != null)
						{
							brush.Dispose();
						}
						break;
					// RESTOREDC
					case 295:
						// Negative indices are relative and positive ones absolute. Example: with
						// 3 saved states, -1 pops 1 and 1 pops 2. An index at or above the stack
						// size pops nothing.
						int index = _stream.ReadShort();
						int restoreCount = 0;
						if (index < 0)
						{
							restoreCount = Math.Min(-index, _states.Size);
						}
						else
						{
							restoreCount = Math.Max(_states.Size - index, 0);
						}
						if (restoreCount == 0)
						{
							break;
						}
						for (int i = 0; i < restoreCount; i++)
						{
							_callback.RestoreState();
							// The popped copy becomes the live state, replacing anything changed
							// since the matching SAVEDC.
							_state = (State)_states.Pop();
						}
						break;
					// ROUNDRECT
					case 1564:
						// The first value is the corner ellipse's height, scaled by the Y factor,
						// and the second is its width, scaled by X. They are lengths, so no origin
						// offset is applied, and they reach FillRoundRect as width then height.
						width = _stream.ReadShort() * _state.ScaleY / _state.ExtentY;
						height = _stream.ReadShort() * _state.ScaleX / _state.ExtentX;
						x1 = _state.TranslateY(_stream.ReadShort());
						y1 = _state.TranslateX(_stream.ReadShort());
						x2 = _state.TranslateY(_stream.ReadShort());
						y2 = _state.TranslateX(_stream.ReadShort());
						float left2 = y2;
						float top2 = x2;
						float width2 = y1 - y2;
						float height2 = x1 - x2;
						brush = _state.Brush.InternalBrush(_state);
						_callback.SelectBrush(brush);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.FillRoundRect(left2, top2, width2, height2, height, width);
						if (brush != null)
						{
							brush.Dispose();
						}
						break;
					// SAVEDC
					case 30:
						// The copy takes every field of the current state, but font, brush and pen
						// remain shared references to the table objects.
						_callback.SaveState();
						State copyState = new State();
						copyState.Value = _state;
						_states.Push(copyState);
						break;
					// SELECTOBJECT
					case 301:
						// Selecting changes only the current state's font, brush or pen reference;
						// the object stays in the table.
						int index2 = _stream.ReadShort();
						Select(index2);
						break;
					// SETBKCOLOR
					case 513:
						_state.BackColor = _stream.ReadColor();
						break;
					// SETBKMODE
					case 258:
						// The value 2 makes DrawText paint BackColor behind the text; the initial
						// state starts with it.
						_state.BackMode = _stream.ReadShort();
						break;
					// SETPIXEL
					case 1055:
						// Colour, then y, then x. The pixel is drawn as a half-unit square with
						// its own brush and pen, and it also moves the current position.
						System.Drawing.Color color = _stream.ReadColor();
						x1 = _stream.ReadShort();
						y1 = _stream.ReadShort();
						_state.Position = new PointF(y1, x1);
						x1 = _state.TranslateY(x1);
						y1 = _state.TranslateX(y1);
						System.Drawing.SolidBrush asolidbrush = new System.Drawing.SolidBrush(color);
						_callback.SelectBrush(asolidbrush);
						_callback.SelectPen(new System.Drawing.Pen(color));
						_callback.FillRectangle(y1, x1, 0.5f, 0.5f);
						if (asolidbrush != null)
						{
							asolidbrush.Dispose();
						}
						break;
					// SETPOLYFILLMODE
					case 262:
						int mode = _stream.ReadShort();
						// Mode 1 selects alternate filling and any other value selects the
						// non-alternate rule.
						if (mode == 1)
						{
							_callback.AlternateFill(true);
						}
						else
						{
							_callback.AlternateFill(false);
						}
						break;
					// SETTEXTALIGN
					case 302:
						// Bit value 1 makes text records start at the current position; bits 2 and
						// 6 are tested in DrawText for horizontal alignment.
						_state.TextAlignment = _stream.ReadShort();
						break;
					// SETTEXTCHARACTEREXTRA
					case 264:
						_state.CharacterExtra = _stream.ReadShort();
						break;
					// SETTEXTCOLOR
					case 521:
						_state.TextColor = _stream.ReadColor();
						break;
					// OFFSETWINDOWORG
					case 527:
						// The y delta comes first, then the x delta, and both are added to the
						// current origin.
						_state.OffsetY += _stream.ReadShort();
						_state.OffsetX += _stream.ReadShort();
						break;
					// SETWINDOWEXT
					case 524:
						// Example without a placeable header: an extent of 1000 with Scale 100
						// gives ScaleX = 1000/100*100 = 1000. Because this equals ExtentX, one
						// logical unit maps to one output unit.
						_state.ExtentY = _stream.ReadShort();
						_state.ExtentX = _stream.ReadShort();
						if (!_measured)
						{
							_state.ScaleX = (_state.ExtentX / 100) * _scale;
							_state.ScaleY = (_state.ExtentY / 100) * _scale;
							_measured = true;
						}
						break;
					// SETWINDOWORG
					case 523:
						// Sets the origin that TranslateX/TranslateY subtract; y comes first.
						_state.OffsetY = _stream.ReadShort();
						_state.OffsetX = _stream.ReadShort();
						break;
					// TEXTOUT
					case 1313:
						// Byte length, the bytes, padding to an even length, then y and x.
						// Example: 5 bytes round up to 6, so 1 padding byte is skipped.
						int count4 = _stream.ReadShort();
						if (!Fits(count4, 1))
						{
							return;
						}
						byte[] buffer = new byte[count4];
						for (int i = 0; i < count4; i++)
						{
							buffer[i] = _stream.ReadByte();
						}
						int count5 = ((count4 + 1) & ~1);
						_stream.Position += (count5 - count4);
						y1 = _stream.ReadShort();
						x1 = _stream.ReadShort();
						// When the current-position bit is set, the stored point is replaced by
						// the state's position before translation.
						if ((_state.TextAlignment & 1) == 1)
						{
							y1 = _state.Position.Y;
							x1 = _state.Position.X;
						}
						y1 = _state.TranslateY(y1);
						x1 = _state.TranslateX(x1);
						DrawText(x1, y1, buffer, count4, null);
						break;
					// EXTTEXTOUT
					case 2610:
						// The reference point comes first in this record, then the byte count and
						// option flags.
						float y02 = _stream.ReadShort();
						float x02 = _stream.ReadShort();
						if ((_state.TextAlignment & 1) == 1)
						{
							y02 = _state.Position.Y;
							x02 = _state.Position.X;
						}
						y02 = _state.TranslateY(y02);
						x02 = _state.TranslateX(x02);
						int count6 = _stream.ReadShort();
						int options = _stream.ReadShort();
						// Option bits 2 or 4 mean an 8-byte clipping rectangle follows the flags;
						// it is skipped without being applied.
						if ((options & (2 | 4)) != 0)
						{
							_stream.Position += 8; // clipping rectangle
						}
						if (!Fits(count6, 1))
						{
							return;
						}
						byte[] buffer2 = new byte[count6];
						for (int i = 0; i < count6; i++)
						{
							buffer2[i] = _stream.ReadByte();
						}
						int count7 = ((count6 + 1) & ~1);
						_stream.Position += (count7 - count6);
						int[] dx = null;
						// Per-character advances exist only if bytes remain before the record end.
						// There is one 16-bit value per string byte, in logical units.
						if (_stream.Position < nend)
						{
							dx = new int[count6];
							for (int i = 0; i < count6; i++)
							{
								dx[i] = _stream.ReadShort();
							}
						}
						DrawText(x02, y02, buffer2, count6, dx);
						break;
					// STRETCHDIB
					case 3907:
						// 14 bytes of raster operation, colour usage and source rectangle are
						// skipped. The next values are destination height, width, y and x, and the
						// device-independent bitmap follows.
						_stream.Position += 14; // raster operation and source
						width = _stream.ReadShort();
						height = _stream.ReadShort();
						float y3_ = _stream.ReadShort();
						float x3_ = _stream.ReadShort();
						// width holds the destination height (scaled by Y) and height holds the
						// destination width (scaled by X). That is why they are passed to
						// DrawImage as height then width.
						width = (width * _state.ScaleY) / _state.ExtentY;
						height = (height * _state.ScaleX) / _state.ExtentX;
						y3_ = _state.TranslateY(y3_);
						x3_ = _state.TranslateX(x3_);
						Bitmap bitmap = new Bitmap();
						bitmap.Load(_stream);
						_callback.DrawImage(bitmap.InternalBitmap, x3_, y3_, height, width);
						break;
					// CREATEPENINDIRECT
					case 762:
						// Created objects go into the first free table slot, which gives them the
						// index later records use.
						Pen newpen = new Pen();
						newpen.Load(_stream);
						Add(newpen);
						break;
					// CREATEBRUSHINDIRECT
					case 764:
						newBrush = new Brush();
						newBrush.Load(_stream);
						Add(newBrush);
						break;
					// CREATEFONTINDIRECT
					case 763:
						Font font = new Font();
						font.Load(_stream);
						Add(font);
						break;
					// CREATEPALETTE
					case 247:
						// Unsupported object kinds still take a slot, so the indices of objects
						// created after them match the file's numbering.
						Add(new Object());
						break;
					// CREATEPATTERNBRUSH
					case 505:
						Add(new Object());
						break;
					// CREATEBITMAPINDIRECT
					case 765:
						Add(new Object());
						break;
					// CREATEBITMAP
					case 1790:
						Add(new Object());
						break;
					// CREATEREGION
					case 1791:
						Add(new Object());
						break;
					// CREATEBRUSH
					case 322:
						newBrush = new Brush();
						newBrush.Load(_stream);
						Add(newBrush);
						break;
					// DELETEOBJECT
					case 496:
						// Clearing the slot lets the next created object reuse that index.
						int index3 = _stream.ReadShort();
						Remove(index3);
						break;
					// ELLIPSE
					case 1048:
						// Same parameter order as RECTANGLE: bottom, right, top, left.
						x1 = _state.TranslateY(_stream.ReadShort());
						y1 = _state.TranslateX(_stream.ReadShort());
						x2 = _state.TranslateY(_stream.ReadShort());
						y2 = _state.TranslateX(_stream.ReadShort());
						float left3 = y2;
						float top3 = x2;
						float width3 = y1 - y2;
						float height3 = x1 - x2;
						brush = _state.Brush.InternalBrush(_state);
						_callback.SelectBrush(brush);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.FillEllipse(left3, top3, width3, height3);
						if (brush != null)
						{
							brush.Dispose();
						}
						break;
					// LINETO
					case 531:
						// y comes first. The line starts at the current position, which is stored
						// untranslated and translated here.
						x1 = _stream.ReadShort();
						y1 = _stream.ReadShort();
						x01 = _state.TranslateY(_state.Position.Y);
						y01 = _state.TranslateX(_state.Position.X);
						x2 = _state.TranslateY(x1);
						y2 = _state.TranslateX(y1);
						_callback.SelectPen(_state.Pen.InternalPen(_state));
						_callback.DrawLine(y01, x01, y2, x2);
						// The end point, in logical units, becomes the new current position.
						_state.Position = new PointF(y1, x1);
						break;
					// MOVETO
					case 532:
						// y comes first; only the current position changes.
						int y0 = _stream.ReadShort();
						int x0 = _stream.ReadShort();
						_state.Position = new PointF(x0, y0);
						break;
				}

				// skip back
				_stream.Position = nend;
			}
		}

		/// <summary>
		/// Checks that count items of itemSize bytes fit in the bytes left in the stream. The
		/// product is computed as long so a large count cannot overflow. Example: count 10,
		/// itemSize 4 needs at least 40 remaining bytes.
		/// </summary>
		private bool Fits(int count, int itemSize)
		{
			return (count >= 0) && ((long)count * itemSize <= (long)_stream.Length - _stream.Position);
		}

		/// <summary>
		/// Puts the object into the first null slot, or appends it when none is free. Example: with
		/// slots [pen, null, font], a new brush lands at index 1.
		/// </summary>
		private void Add(Object thisitem)
		{
			int n1 = 0;
			int n2 = _content.Size;
			bool found = false;
			while (!found && (n1 < n2))
			{
				if (_content[n1] == null)
				{
					found = true;
				}
				else
				{
					n1++;
				}
			}
			if (found)
			{
				_content[n1] = thisitem;
			}
			else
			{
				_content.Add(thisitem);
			}
		}

		private void Remove(int index)
		{
			// Out-of-range indices are ignored.
			if ((index >= 0) && (index < _content.Size))
			{
				_content[index] = null;
			}
		}

		/// <summary>
		/// Out-of-range, deleted and non font/brush/pen entries leave the current state unchanged.
		/// </summary>
		private void Select(int index)
		{
			if ((index >= 0) && (index < _content.Size))
			{
				Object item = (Object)_content[index];
				if (item == null)
				{
					return;
				}
				switch (item.Type)
				{
					case ObjectType.Font:
						_state.Font = (Font)item;
						break;
					case ObjectType.Brush:
						_state.Brush = (Brush)item;
						break;
					case ObjectType.Pen:
						_state.Pen = (Pen)item;
						break;
				}
			}
		}

		/// <summary>
		/// Draws one string at an already translated point, using the current font, colours,
		/// alignment, background mode, character spacing and optional per-character advances.
		/// </summary>
		private void DrawText(float x, float y, byte[] buffer, int count, int[] dx)
		{
			System.Drawing.Font font = _state.Font.InternalFont(_state);
			_callback.SelectFont(font);

			// Some font charsets are decoded through a code page. Any charset not listed widens
			// each byte directly to a char.
			int nCodePage = 0;
			switch (_state.Font.Charset)
			{
				case 162:
					nCodePage = 1254;
					break;
				case 163:
					nCodePage = 1254;
					break;
				case 178:
					nCodePage = 862;
					break;
				case 179:
					nCodePage = 710;
					break;
				case 186:
					nCodePage = 1257;
					break;
				case 204:
					nCodePage = 1251;
					break;
				case 238:
					nCodePage = 1250;
					break;
				case 254:
					nCodePage = 437;
					break;
			}

			char[] test = null;
			if (nCodePage != 0)
			{
				test = (System.Text.Encoding.GetEncoding(nCodePage).GetString(buffer)).ToCharArray();
			}
			else
			{
				test = new char[count];
				for (int i = 0; i < count; i++)
				{
					test[i] = (char)buffer[i];
				}
			}			

			// Extra character spacing is a logical length, so it is scaled by ScaleX/ExtentX like
			// any x distance.
			_callback.CharSpacing((_state.CharacterExtra * _state.ScaleX) / _state.ExtentX);
			int alignment = _state.TextAlignment;
			float width = _callback.StringWidth(test, count);
			float height, sx, sy;
			_callback.FontMetrics(out height, out sx, out sy);
			// Both bits of 6 set centre the string on x, and bit 2 alone right-aligns it;
			// otherwise x is the left edge.
			if ((alignment & 6) == 6)
			{
				x -= (width / 2);
			}
			else if ((alignment & 2) == 2)
			{
				x -= width;
			}
			// y is reduced by the second FontMetrics output before drawing.
			y -= sx;
			System.Drawing.Brush brush = null;
			System.Drawing.Pen pen = null;
			float angle = _state.Font.Angle;
			// Normalises the font angle to 0..360. Example: 450 becomes 90, then -270, then 90
			// again; exactly 360 ends at 0.
			while (angle > 0)
			{
				angle -= 360;
			}
			while (angle < 0)
			{
				angle += 360;
			}
			// In opaque mode a rectangle of BackColor the size of the string is filled first, with
			// a transparent pen so it has no outline.
			if (_state.BackMode == 2)
			{
				brush = new System.Drawing.SolidBrush(_state.BackColor);
				_callback.SelectBrush(brush);
				pen = new System.Drawing.Pen(System.Drawing.Color.Transparent);
				_callback.SelectPen(pen);
				if (angle == 0)
				{
					_callback.FillRectangle(x, y, width, height);
				}
				else
				{
					_callback.SaveState();
					// Rotation is about x and the y before the sx shift, which keeps the
					// background and the text turning around the same point.
					_callback.RotateAxes(x, y + sx, angle);
					_callback.FillRectangle(x, y, width, height);
					_callback.RestoreState();
				}
				if (brush != null)
				{
					brush.Dispose();
				}
			}
			brush = new System.Drawing.SolidBrush(_state.TextColor);
			_callback.SelectBrush(brush);

			bool underline = false;
			if ((font.Style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline)
			{
				underline = true;
			}

			// Rotated text and text without advances are drawn in one call. Otherwise each
			// character is placed by the accumulated advances.
			if (_ignoreDeltas || (dx == null) || (angle != 0))
			{
				if (angle == 0)
				{
					if (underline)
					{
						_callback.StartUnderline();
					}
					_callback.DrawString(x, y, test, count);
					if (underline)
					{
						_callback.EndUnderline();
					}
				}
				else
				{
					_callback.SaveState();
					_callback.RotateAxes(x, y + sx, angle);
					if (underline)
					{
						_callback.StartUnderline();
					}
					_callback.DrawString(x, y, test, count);
					if (underline)
					{
						_callback.EndUnderline();
					}
					_callback.RestoreState();
				}
			}
			else
			{
				if (underline)
				{
					_callback.StartUnderline();
				}
				char[] _char = new char[1];
				float _width = 0;
				for (int i = 0; i < count; i++)
				{
					_char[0] = test[i];
					_callback.DrawString(x + _width, y, _char, 1);
					// Example: an advance of 10 with ScaleX 144 and ExtentX 2880 moves the next
					// character 0.5 units right.
					_width += (dx[i] * _state.ScaleX) / _state.ExtentX;
				}
				if (underline)
				{
					_callback.EndUnderline();
				}
			}

			// The font and text brush are created per call and disposed here.
			if (font != null)
			{
				font.Dispose();
			}
			if (brush != null)
			{
				brush.Dispose();
			}
		}
	}

	/// <summary>
	/// A logical pen read from CREATEPENINDIRECT; the defaults are solid style, zero width and
	/// black.
	/// </summary>
	public class Pen : Object
	{
		int _style;
		float _width;
		System.Drawing.Color _color;

		public Pen()
		{
			_type = ObjectType.Pen;
			_style = 0; // solid
			_width = 0; // 1 pixel
			_color = System.Drawing.Color.Black;
		}

		public int Style
		{
			get
			{
				return _style;
			}
			set
			{
				_style = value;
			}
		}

		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

		public System.Drawing.Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}

		/// <summary>
		/// Reads style, width, a 16-bit value that is skipped, and the colour, in that order.
		/// </summary>
		public override void Load(InputStream stream)
		{
			_style = stream.ReadShort();
			_width = stream.ReadShort();
			stream.Position += 2; // ignore height
			_color = stream.ReadColor();
		}

		/// <summary>
		/// Converts to a drawing pen for the current state. Style 5 yields null, and the other
		/// styles map to dash patterns.
		/// </summary>
		public System.Drawing.Pen InternalPen(State state)
		{
			if (_style == 5)
			{
				return null;
			}
			// Width is a logical x length scaled by ScaleX/ExtentX. The result is raised to at
			// least 0.01, so a zero-width pen still draws a thin line.
			float width = (float)Math.Abs((_width * state.ScaleX) / state.ExtentX);
			if (width < 0.01)
			{
				width = 0.01f;
			}
			System.Drawing.Pen pen = new System.Drawing.Pen(_color, width);
			switch (_style)
			{
				case 0: // solid
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;
				case 2: // dot
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
				case 1: // dash
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					break;
				case 3: // dash dot
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					break;
				case 4: // dash dot dot
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
					break;
			}
			return pen;
		}
	}

	/// <summary>
	/// Device-context values used during playback: the selected objects, current position, text
	/// settings, and the window origin, extent and scale that map logical units to output units.
	/// </summary>
	public class State
	{
		Metafile _metafile;
		Font _font;
		Brush _brush;
		Pen _pen;
		System.Drawing.PointF _position;
		System.Drawing.Color _textColor;
		System.Drawing.Color _backColor;
		int _backMode;
		int _textAlignment;
		int _characterExtra;
		// percalculated data
		float _offsetX;
		float _offsetY;
		float _extentX;
		float _extentY;
		float _scaleX;
		float _scaleY;

		public State()
		{
			_metafile = null;
			_font = null;
			_brush = null;
			_pen = null;
			_position = new System.Drawing.PointF(0, 0);
			_textColor = System.Drawing.Color.Black;
			// born opaque
			_backColor = System.Drawing.Color.White;
			_backMode = 2;
			_textAlignment = 0;
			_characterExtra = 0;
			// percalculated data
			_offsetX = 0;
			_offsetY = 0;
			// Extents and scales of 1 with a zero origin make translation add only the metafile's
			// X/Y until a header or window record changes them.
			_extentX = 1;
			_extentY = 1;
			_scaleX = 1;
			_scaleY = 1;
		}

		public Metafile Metafile
		{
			get
			{
				return _metafile;
			}
			set
			{
				_metafile = value;
			}
		}

		public Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}

		public Brush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				_brush = value;
			}
		}

		public Pen Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				_pen = value;
			}
		}

		public System.Drawing.PointF Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		public System.Drawing.Color TextColor
		{
			get
			{
				return _textColor;
			}
			set
			{
				_textColor = value;
			}
		}

		public System.Drawing.Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
			}
		}

		public int BackMode
		{
			get
			{
				return _backMode;
			}
			set
			{
				_backMode = value;
			}
		}

		public int TextAlignment
		{
			get
			{
				return _textAlignment;
			}
			set
			{
				_textAlignment = value;
			}
		}

		public int CharacterExtra
		{
			get
			{
				return _characterExtra;
			}
			set
			{
				_characterExtra = value;
			}
		}

		public float OffsetX
		{
			get
			{
				return _offsetX;
			}
			set
			{
				_offsetX = value;
			}
		}

		public float OffsetY
		{
			get
			{
				return _offsetY;
			}
			set
			{
				_offsetY = value;
			}
		}

		public float ExtentX
		{
			get
			{
				return _extentX;
			}
			set
			{
				_extentX = value;
			}
		}

		public float ExtentY
		{
			get
			{
				return _extentY;
			}
			set
			{
				_extentY = value;
			}
		}

		public float ScaleX
		{
			get
			{
				return _scaleX;
			}
			set
			{
				_scaleX = value;
			}
		}

		public float ScaleY
		{
			get
			{
				return _scaleY;
			}
			set
			{
				_scaleY = value;
			}
		}

		/// <summary>
		/// Copies every field from another state; a null value is ignored. Font, brush, pen and the
		/// metafile are copied as references, so both states point to the same objects.
		/// </summary>
		public State Value
		{
			get
			{
				return this;
			}
			set
			{
				if (value != null)
				{
					_metafile = value.Metafile;
					_font = value.Font;
					_brush = value.Brush;
					_pen = value.Pen;
					_position = value.Position;
					_textColor = value.TextColor;
					_backColor = value.BackColor;
					_backMode = value.BackMode;
					_textAlignment = value.TextAlignment;
					_characterExtra = value.CharacterExtra;
					_offsetX = value.OffsetX;
					_offsetY = value.OffsetY;
					_extentX = value.ExtentX;
					_extentY = value.ExtentY;
					_scaleX = value.ScaleX;
					_scaleY = value.ScaleY;
				}
			}
		}

		/// <summary>
		/// Example: X = 10, offset 0, ScaleX 144, ExtentX 2880 maps logical 1440 to 10 +
		/// 1440*144/2880 = 82.
		/// </summary>
		public float TranslateX(float value)
		{
			return _metafile.X + (((value - _offsetX) * _scaleX) / _extentX);
		}

		public float TranslateY(float value)
		{
			return _metafile.Y + (((value - _offsetY) * _scaleY) / _extentY);
		}
	}

	public class Utils
	{
		/// <summary>
		/// Returns the direction from the first point to the second in degrees, counterclockwise
		/// from the positive x axis. A vertical direction gives 90 or -90; other results lie in
		/// 0..360.
		/// </summary>
		public static float Angle(float x1, float y1, float x2, float y2)
		{
			float dx = x2 - x1;
			float dy = y2 - y1;
			if ((dx == 0) && (dy > 0))
			{
				return 90F;
			}
			if ((dx == 0) && (dy < 0))
			{
				return - 90F;
			}
			// Atan of the absolute slope gives the first-quadrant angle, which is then mirrored
			// into the right quadrant. Example: dx = -1, dy = 1 gives 180 - 45 = 135.
			double anglerad = Math.Atan(Math.Abs(dy / dx));
			if ((dy >= 0) && (dx < 0))
			{
				anglerad = Math.PI - anglerad;
			}
			if ((dy < 0) && (dx < 0))
			{
				anglerad = Math.PI + anglerad;
			}
			if ((dy < 0) && (dx > 0))
			{
				anglerad = (2 * Math.PI) - anglerad;
			}
			return (float)(anglerad * 180 / Math.PI);
		}
	}
}
