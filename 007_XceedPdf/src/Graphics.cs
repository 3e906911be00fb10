/*
 * Draws text, lines, shapes, images, metafiles and templates onto one arena. Caller coordinates
 * run downward from the arena's top-left and are shifted by OffsetX/OffsetY; each call converts
 * them to the arena's upward y axis and feeds them to text, path, image, template and state
 * operators. Before writing, each operator is selected through _semaphore, and output sequences
 * end with Select(null). Stroke, fill and line settings are cached and written only when they
 * change or when a force flag is raised; every save, restore, clip or State assignment raises
 * those flags. Saves and restores must stay paired: the constructor and Reopen push a full-arena
 * clip that Flush pops. Between StartShape and EndShape the drawing methods only append segments
 * to one path, which EndShape paints once.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Defs;
using Xceed.Pdf.Utils.Misc;
using Xceed.Pdf.Utils.WMF;
using Xceed.Pdf.Layout;
using Xceed.Pdf.Layout.Grid;
using Xceed.Pdf.Layout.List;
using Xceed.Pdf.Layout.Shape;
using Xceed.Pdf.Layout.Table;
using Xceed.Pdf.Layout.Text;
using Matrix = Xceed.Pdf.Utils.Matrix;
using GraphicsState = Xceed.Pdf.Utils.GraphicsState;
using String = System.String;
using Pen = System.Drawing.Pen;
using Brush = System.Drawing.Brush;

namespace Xceed.Pdf
{
    /// <summary>
    /// Holds one arena's drawing state: the pen, brush and font as the caller set them, the values
    /// last written to output, a text cursor, and running underline, strikeout and hyperlink state.
    /// Each instance is bound to the arena passed to its constructor. All methods read and update
    /// these shared fields, so calls must come in drawing order.
    /// </summary>
    public class Graphics
    {
        #region Member vars
            /// <summary>
            /// Target of all output. It supplies the size, the output stream, the document, font,
            /// image, pattern and graphics-state resources, and the stack of saved states that
            /// SaveClip, SaveState and the restores push and pop.
            /// </summary>
            Arena               _arena;
            /// <summary>
            /// Pen, brush and font exactly as the caller last assigned them. The setters compare a
            /// new value against these to skip repeated assignments, and derive the cached _pen*,
            /// _brush* and _font* values from them.
            /// </summary>
            Pen                 _internalPen;
            Brush               _internalBrush;
            System.Drawing.Font _internalFont;
            /// <summary>
            /// Alternative font source. Assigning LocalFont clears _internalFont, and assigning
            /// Font clears this, so at most one of the two is non-null at a time.
            /// </summary>
            LocalFont           _localFont;
            /// <summary>
            /// Arena font resource built from whichever font was assigned last. CharWidth and text
            /// output use it. It keeps its old value when Font or LocalFont is set to null.
            /// </summary>
            global::Xceed.Pdf.Font        _font;
            /// <summary>
            /// Image resource produced by the most recent DrawImage call that got one from the
            /// arena.
            /// </summary>
            Image               _image;
            /// <summary>
            /// Link action created by StartHyperlink. Every link annotation added by HyperlinkArea
            /// refers to it until EndHyperlink clears it.
            /// </summary>
            Action              _action;

            /// <summary>
            /// Output goes through these operators. Each one is selected on _semaphore before its
            /// drawing calls.
            /// </summary>
            TextOperator        _textOperator;
            PathOperator        _pathOperator;
            ImageOperator       _imageOperator;
            TemplateOperator    _templateOperator;
            StateOperator       _stateOperator;
            /// <summary>
            /// Every output sequence selects its operator here first and usually ends with
            /// Select(null). The constructor hands it the arena's stream.
            /// </summary>
            Semaphore           _semaphore;

            /// <summary>
            /// Metrics of the current font, in the units of the font size. The Font and LocalFont
            /// setters derive them. Text placement, decoration offsets and DrawString's line breaks
            /// all use them, and they stay 0 until a font is set.
            /// </summary>
            float               _fontSize;
            float               _fontAscent;
            float               _fontDescent;
            float               _fontHeight;

            #region Stroke settings
                /// <summary>
                /// Fill and stroke values last written to output. The matching _apply flags force
                /// the next Update*Settings call to write a value again even when it is unchanged.
                /// The flags are raised after every save, restore, clip or State assignment,
                /// because the output state may then no longer match this cache.
                /// </summary>
                Color           _strokeColor;
                Color           _fillColor;
                Pattern         _fillPattern;
                bool            _applyStrokeColor;
                bool            _applyFillColor;
                bool            _applyFillPattern;
            #endregion

            #region Brush settings
                /// <summary>
                /// Colour and pattern taken from the current Pen and Brush. Color.Transparent and
                /// null mean there is nothing to stroke or fill, and the drawing methods return
                /// early on that basis.
                /// </summary>
                Color           _penColor;
                Color           _brushColor;
                Pattern         _brushPattern;
                /// <summary>
                /// Line settings last written to output, each with a force flag. UpdateLineSettings
                /// compares them with the _pen* values.
                /// </summary>
                float           _lineWidth;
                int             _lineCap;
                float           _lineMiterLimit;
                int             _lineJoin;
                PenStyle        _linePattern;
                bool            _applyLineWidth;
                bool            _applyLineCap;
                bool            _applyLineMiterLimit;
                bool            _applyLineJoin;
                bool            _applyLinePattern;
            #endregion

            #region Pen settings
                /// <summary>
                /// Line settings derived from the current Pen. Cap and join are numeric codes 0, 1
                /// and 2 set by the Pen setter. When Pen is null the defaults apply: cap 0, join 0,
                /// miter limit 10, solid pattern.
                /// </summary>
                float               _penWidth;
                int                 _penCap;
                float               _penMiterLimit;
                int                 _penJoin;
                PenStyle            _penPattern;
            #endregion

            #region Decoration
                /// <summary>
                /// Hyperlink, underline and strikeout state. A started underline or strikeout
                /// remembers its start point and is drawn as one line from there to the text cursor
                /// when it ends. The Auto flags let the style of a newly assigned font turn these
                /// decorations on or off.
                /// </summary>
                bool            _hyperlinkStarted;
                bool            _hyperlinkPaused;
                bool            _underlineStarted;
                bool            _strikeoutStarted;
                bool            _autoUnderline;
                bool            _autoStrikeout;
                float           _underlineX;
                float           _underlineY;
                float           _strikeoutX;
                float           _strikeoutY;
            #endregion

            #region Translation and clipping
                /// <summary>
                /// Arena size, captured once at construction. _arenaHeight is the pivot InvertY
                /// flips about.
                /// </summary>
                float               _arenaWidth;
                float               _arenaHeight;
                /// <summary>
                /// Offsets applied to every point before output. They are added to x and subtracted
                /// after flipping y, so drawing moves right by OffsetX and down by OffsetY in
                /// caller terms.
                /// </summary>
                float               _offsetX;
                float               _offsetY;
                /// <summary>
                /// Text cursor in caller coordinates, without offsets. DrawSolidString leaves it at
                /// the end of the text it drew, and underline and strikeout are measured from it.
                /// </summary>
                float               _posX;
                float               _posY;
            #endregion

            #region Output
                /// <summary>
                /// Character and word spacing used both when measuring and when drawing text.
                /// _applyCharSpacing marks a changed char spacing that must be written before the
                /// next text output.
                /// </summary>
                float               _charSpacing;
                float               _wordSpacing;
                /// <summary>
                /// Opacities last accepted by Opacity(), each kept in the range 0 to 1.
                /// </summary>
                float               _strokeOpacity;
                float               _nonstrokeOpacity;
                bool                _applyCharSpacing;
                /// <summary>
                /// Fill rule flag that UpdateFillSettings and SaveClip copy into
                /// _pathOperator.Alternate.
                /// </summary>
                bool                _alternateFill;
                /// <summary>
                /// Set between StartShape and EndShape. While it is set, the drawing methods skip
                /// their own colour checks, settings output and painting, and only append segments.
                /// _shapePaintMode holds the mode EndShape will paint with.
                /// </summary>
                bool                _shapeStarted;
                PaintMode           _shapePaintMode;
            #endregion
        #endregion

        /// <summary>
        /// Selects which operator UpdateFillSettings and UpdateStrokeSettings write colour to.
        /// </summary>
        private enum Target
        {
            Text,
            Path
        }

        #region Constructors
        /// <summary>
        /// Binds the instance to an arena and sets every setting to its empty default: transparent
        /// colours, solid lines, miter limit 10, full opacity, AlternateFill on. It then pushes a
        /// clip covering the whole arena, the one Flush later removes with RestoreClip.
        /// </summary>
        public Graphics(Arena arena)
        {
            _arena = arena;
            _arenaWidth = _arena.Width;
            _arenaHeight = _arena.Height;
            // One operator of each kind is created per instance and reused for all output.
            _textOperator = new TextOperator();
            _pathOperator = new PathOperator();
            _imageOperator = new ImageOperator();
            _templateOperator = new TemplateOperator();
            _stateOperator = new StateOperator();
            _semaphore = new Semaphore();
            _semaphore.Select(null);
            _textOperator.ForceApplyFont();
            // The text matrix starts as the identity (1, 0, 0, 1, 0, 0). Font and matrix are
            // marked to be applied again, as after every later state change.
            _textOperator.Matrix.Values(1, 0, 0, 1, 0, 0);
            _textOperator.ForseApplyMatrix();

            _semaphore.Stream = _arena.Stream;
            _internalPen = null;
            _internalBrush = null;
            _internalFont = null;
            _localFont = null;

            _font = null;
            _image = null;
            _action = null;

            _fontSize = 0;
            _fontAscent = 0;
            _fontDescent = 0;
            _fontHeight = 0;

            // Cached output colours start transparent and the pen and brush start empty, so
            // nothing is stroked or filled until Pen or Brush is set.
            _strokeColor = Color.Transparent;
            _fillColor = Color.Transparent;
            _fillPattern = null;
            // Force flags start raised, so the first drawing writes every setting even though the
            // cached values already equal the pen's defaults.
            _applyStrokeColor = true;
            _applyFillColor = true;
            _applyFillPattern = true;

            _penColor = Color.Transparent;
            _brushColor = Color.Transparent;
            _brushPattern = null;
            _lineWidth = 0;
            _lineCap = 0;
            _lineMiterLimit = 10;
            _lineJoin = 0;
            _linePattern = PenStyle.Solid;
            _applyLineWidth = true;
            _applyLineCap = true;
            _applyLineMiterLimit = true;
            _applyLineJoin = true;
            _applyLinePattern = true;

            _penWidth = 0;
            _penCap = 0;
            _penMiterLimit = 10;
            _penJoin = 0;
            _penPattern = PenStyle.Solid;

            _hyperlinkStarted = false;
            _hyperlinkPaused = false;
            _underlineStarted = false;
            _strikeoutStarted = false;
            _underlineX = 0;
            _underlineY = 0;
            _strikeoutX = 0;
            _strikeoutY = 0;
            _autoUnderline = false;
            _autoStrikeout = false;

            _offsetX = 0;
            _offsetY = 0;
            _posX = 0;
            _posY = 0;

            _charSpacing = 0;
            _applyCharSpacing = false;
            _wordSpacing = 0;
            // Full opacity for strokes and fills. Opacity() writes a state only when a value
            // differs from these.
            _strokeOpacity = 1;
            _nonstrokeOpacity = 1;
            _alternateFill = true;

            _shapeStarted = false;
            _shapePaintMode = PaintMode.Stroke;

            // Pushes the full-arena clip. Flush pops it and Reopen pushes a new one.
            SaveClip(0, 0, _arenaWidth, _arenaHeight);
        }

        #endregion

        #region Basic methods
            #region Properties
            public Arena Arena
            {
                get { return _arena; }
            }

            /// <summary>
            /// Changing the offset affects only later calls. Output already written, and any clip
            /// pushed earlier, keep the offset that was current then.
            /// </summary>
            public float OffsetX
            {
                get { return _offsetX; }
                set { _offsetX = value; }
            }

            public float OffsetY
            {
                get { return _offsetY; }
                set { _offsetY = value; }
            }
        #endregion

            #region Methods
            /// <summary>
            /// Pushes the current graphics state, both on the arena's stack and in the output, then
            /// sets a rectangular clip given in caller coordinates. Every call needs a matching
            /// RestoreClip or RestoreState, which pops both.
            /// </summary>
            public void SaveClip(float left, float top, float width, float height)
            {
                // The arena's own State receives the current pen, brush and font before the
                // snapshot from the State property is pushed.
                _arena.State.Font = _internalFont;
                _arena.State.Brush = _internalBrush;
                _arena.State.Pen = _internalPen;
                _arena.SaveState(State);

                // The output-side save comes before the clip path, so the matching restore removes
                // the clip too.
                _semaphore.Select(_stateOperator);
                _stateOperator.Save();

                _semaphore.Select(_pathOperator);
                // Corners in caller coordinates; y2 lies below y1 before flipping. Example: arena
                // height 800, left 10, top 20, width 100, height 50 and no offset give x from 10
                // to 110 and y from 780 down to 730.
                float x1 = left;
                float y1 = top;
                float x2 = x1 + width;
                float y2 = y1 + height;
                y1 = InvertY(y1);
                y2 = InvertY(y2);
                x1 += _offsetX;
                y1 -= _offsetY;
                x2 += _offsetX;
                y2 -= _offsetY;

                // The clip path is written with fixed line settings of its own, so the cached
                // _line* values no longer describe the output. That is why every force flag is
                // raised below.
                _pathOperator.LineWidth(1);
                _pathOperator.LineCap(0);
                _pathOperator.LineMiterLimit(1);
                _pathOperator.LineJoin(0);
                _pathOperator.LinePattern(PenStyle.Solid);
                _pathOperator.MoveTo(x1, y1);
                _pathOperator.LineTo(x2, y1);
                _pathOperator.LineTo(x2, y2);
                _pathOperator.LineTo(x1, y2);
                _pathOperator.ClosePath();
                // The path is used as a clip rather than stroked or filled. Its fill rule follows
                // AlternateFill.
                _pathOperator.Clip = true;
                _pathOperator.Alternate = _alternateFill;
                _pathOperator.OutPath();
                _semaphore.Select(null);

                // With all force flags up, the next drawing rewrites colours and line settings
                // inside the new state.
                _applyStrokeColor = true;
                _applyFillColor = true;
                _applyFillPattern  = true;
                _applyLineWidth = true;
                _applyLineCap = true;
                _applyLineMiterLimit = true;
                _applyLineJoin = true;
                _applyLinePattern = true;

                _textOperator.ForceApplyFont();
                _textOperator.ForseApplyMatrix();
            }

            /// <summary>
            /// Pops one level pushed by SaveClip or SaveState. It pops the arena's snapshot, then
            /// the output state, then reapplies the snapshot through State. State runs the Pen,
            /// Brush, Font and CharSpacing setters and raises the force flags.
            /// </summary>
            public void RestoreClip()
            {
                GraphicsState gs = _arena.RestoreState();

                _semaphore.Select(_stateOperator);
                _stateOperator.Restore();
                _semaphore.Select(null);

                // State is assigned after the output restore, so anything its setters write lands
                // in the restored state.
                State = gs;
            }

            /// <summary>
            /// Same push as SaveClip but without a clip rectangle; pair it with RestoreState or
            /// RestoreClip. No path is written, so the cached line and colour values stay valid and
            /// only the text font and matrix are marked.
            /// </summary>
            public void SaveState()
            {
                _arena.State.Font = _internalFont;
                _arena.State.Brush = _internalBrush;
                _arena.State.Pen = _internalPen;
                _arena.SaveState(State);

                _semaphore.Select(_stateOperator);
                _stateOperator.Save();
                _semaphore.Select(null);

                _textOperator.ForceApplyFont();
                _textOperator.ForseApplyMatrix();
            }

            /// <summary>
            /// Identical to RestoreClip. Either restore pops exactly one level, whichever save
            /// pushed it.
            /// </summary>
            public void RestoreState()
            {
                GraphicsState gs = _arena.RestoreState();

                _semaphore.Select(_stateOperator);
                _stateOperator.Restore();
                _semaphore.Select(null);

                State = gs;
            }
        #endregion
        #endregion

        #region Transformation methods
            #region Main methods
            /// <summary>
            /// Appends a matrix to the output transformation; null is ignored. Later points still
            /// pass through InvertY and the offsets, so the matrix acts on arena coordinates.
            /// </summary>
            public void Transform(Matrix matrix)
            {
                if (matrix == null)
                    return;

                _semaphore.Select(_stateOperator);
                _stateOperator.Transform(matrix);
                _semaphore.Select(null);
            }

            /// <summary>
            /// Rotates about a centre given in caller coordinates. It translates the centre to the
            /// origin, rotates, and translates back, emitting three separate transforms in that
            /// order. angle goes to Geometry.RotationFactor unchanged.
            /// </summary>
            public void RotateAxes(float xCenter, float yCenter, float angle)
            {
                // The centre is converted to arena coordinates exactly as a drawn point would be.
                yCenter = InvertY(yCenter);
                xCenter += _offsetX;
                yCenter -= _offsetY;
                Transform(TranslationMatrix(xCenter, yCenter));
                Transform(RotationMatrix(angle));
                Transform(TranslationMatrix(-xCenter, -yCenter));
            }

            /// <summary>
            /// Skews about a centre using the same translate, apply, translate-back sequence as
            /// RotateAxes. Both angles go to Geometry.SkewFactor.
            /// </summary>
            public void SkewAxes(float xCenter, float yCenter, float angleAlpha, float angleBeta)
            {
                yCenter = InvertY(yCenter);
                xCenter += _offsetX;
                yCenter -= _offsetY;
                Transform(TranslationMatrix(xCenter, yCenter));
                Transform(SkewMatrix(angleAlpha, angleBeta));
                Transform(TranslationMatrix(-xCenter, -yCenter));
            }

            /// <summary>
            /// Scales about a fixed centre. xScale and yScale are percentages (see ScalingMatrix),
            /// so 200 about (50, 50) doubles every distance from that point.
            /// </summary>
            public void ScaleAxes(float xCenter, float yCenter, float xScale, float yScale)
            {
                yCenter = InvertY(yCenter);
                xCenter += _offsetX;
                yCenter -= _offsetY;
                Transform(TranslationMatrix(xCenter, yCenter));
                Transform(ScalingMatrix(xScale, yScale));
                Transform(TranslationMatrix(-xCenter, -yCenter));
            }

            /// <summary>
            /// The shift goes through the same point conversion as a coordinate. The emitted
            /// translation is therefore (xShift + OffsetX, arena height − yShift − OffsetY).
            /// </summary>
            public void TranslateAxes(float xShift, float yShift)
            {
                yShift = InvertY(yShift);
                xShift += _offsetX;
                yShift -= _offsetY;
                Transform(TranslationMatrix(xShift, yShift));
            }
            #endregion

            #region Secondary methods
            /// <summary>
            /// Matrix with unit scale, no rotation or skew, and only the position entries set.
            /// </summary>
            public Matrix TranslationMatrix(float x, float y)
            {
                Matrix result = new Matrix();
                result.XScale = 1;
                result.Rotate = 0;
                result.Skew = 0;
                result.YScale = 1;
                result.XPos = x;
                result.YPos = y;
                return result;
            }

            /// <summary>
            /// Scale factors are given in percent: 150 becomes 1.5, 100 leaves an axis unchanged,
            /// and 0 collapses it.
            /// </summary>
            public Matrix ScalingMatrix(float xScale, float yScale)
            {
                Matrix result = new Matrix();
                result.XScale = xScale / 100f;
                result.Rotate = 0;
                result.Skew = 0;
                result.YScale = yScale / 100f;
                result.XPos = 0;
                result.YPos = 0;
                return result;
            }

            /// <summary>
            /// Puts f.X on both diagonal entries, and f.Y and −f.Y in the two off-diagonal entries,
            /// with no translation.
            /// </summary>
            public Matrix RotationMatrix(float angle)
            {
                Matrix result = new Matrix();
                PointF f = Geometry.RotationFactor(angle);
                result.XScale = f.X;
                result.Rotate = f.Y;
                result.Skew = -f.Y;
                result.YScale = f.X;
                result.XPos = 0;
                result.YPos = 0;
                return result;
            }

            /// <summary>
            /// Keeps unit scale and places the two factors from Geometry.SkewFactor in the
            /// off-diagonal entries, one per axis.
            /// </summary>
            public Matrix SkewMatrix(float angleAlpha, float angleBeta)
            {
                Matrix result = new Matrix();
                PointF f = Geometry.SkewFactor(angleAlpha, angleBeta);
                result.XScale = 1;
                result.Rotate = f.X;
                result.Skew = f.Y;
                result.YScale = 1;
                result.XPos = 0;
                result.YPos = 0;
                return result;
            }
            #endregion
        #endregion

        #region Appearance methods
            #region Properties
            /// <summary>
            /// Assigning a different pen splits any running underline or strikeout at the cursor.
            /// It then caches the pen's colour, width, cap, miter limit, join and dash pattern for
            /// UpdateStrokeSettings and UpdateLineSettings. Null resets the cache to a transparent
            /// solid pen of width 0, so stroking methods draw nothing. Assigning the same instance
            /// again does nothing.
            /// </summary>
            public Pen Pen
            {
                set
                {
                    if (_internalPen != value)
                    {
                        // Ending and restarting keeps the drawn part with the old settings and
                        // begins a new segment at the cursor. EndUnderline itself assigns Pen, but
                        // it clears _underlineStarted first, so that nested assignment skips this
                        // branch.
                        if (_underlineStarted)
                        {
                            EndUnderline();
                            StartUnderline();
                        }

                        if (_strikeoutStarted)
                        {
                            EndStrikeout();
                            StartStrikeout();
                        }

                        _internalPen = value;

                        // Defaults are set first, so a null pen, or an enum value not handled
                        // below, falls back to them.
                        _penColor = Color.Transparent;
                        _penWidth = 0;
                        _penCap = 0;
                        _penMiterLimit = 10;
                        _penJoin = 0;
                        _penPattern = PenStyle.Solid;

                        if (_internalPen != null)
                        {
                            _penColor = _internalPen.Color;
                            _penWidth = _internalPen.Width;

                            // End cap maps to the numeric code 0 for flat, 1 for round, 2 for
                            // square; any other cap keeps 0.
                            switch (_internalPen.EndCap)
                            {
                                case LineCap.Flat:
                                    _penCap = 0;
                                    break;
                                case LineCap.Round:
                                    _penCap = 1;
                                    break;
                                case LineCap.Square:
                                    _penCap = 2;
                                    break;
                                default:
                                    break;
                            }

                            _penMiterLimit = _internalPen.MiterLimit;

                            // Miter and MiterClipped both map to join code 0, Round to 1 and Bevel
                            // to 2.
                            switch (_internalPen.LineJoin)
                            {
                                case LineJoin.Miter:
                                    _penJoin = 0;
                                    break;
                                case LineJoin.MiterClipped:
                                    _penJoin = 0;
                                    break;
                                case LineJoin.Round:
                                    _penJoin = 1;
                                    break;
                                case LineJoin.Bevel:
                                    _penJoin = 2;
                                    break;
                                default:
                                    break;
                            }

                            // Named dash styles map to predefined PenStyle values. Custom builds a
                            // PenStyle from the pen's own dash array and offset.
                            switch (_internalPen.DashStyle)
                            {
                                case DashStyle.Custom:
                                    _penPattern = new PenStyle(_internalPen.DashPattern, _internalPen.DashOffset);
                                    break;
                                case DashStyle.Dash:
                                    _penPattern = PenStyle.Dash;
                                    break;
                                case DashStyle.DashDot:
                                    _penPattern = PenStyle.DashDot;
                                    break;
                                case DashStyle.DashDotDot:
                                    _penPattern = PenStyle.DashDotDot;
                                    break;
                                case DashStyle.Dot:
                                    _penPattern = PenStyle.Dot;
                                    break;
                                case DashStyle.Solid:
                                    _penPattern = PenStyle.Solid;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                get { return _internalPen; }
            }

            /// <summary>
            /// A SolidBrush caches its colour for fills and text; any other brush becomes an arena
            /// pattern. As with Pen, a new brush splits any running underline or strikeout, null
            /// leaves nothing to fill, and re-assigning the same instance does nothing.
            /// </summary>
            public Brush Brush
            {
                set
                {
                    if (_internalBrush != value)
                    {
                        if (_underlineStarted)
                        {
                            EndUnderline();
                            StartUnderline();
                        }

                        if (_strikeoutStarted)
                        {
                            EndStrikeout();
                            StartStrikeout();
                        }

                        _internalBrush = value;

                        _brushColor = Color.Transparent;
                        _brushPattern = null;

                        if (_internalBrush != null)
                        {
                            if (_internalBrush is SolidBrush)
                            {
                                // This raises the flag of the other fill kind. When a pattern
                                // brush is used next, its pattern is written again even if it
                                // equals the cached one; the pattern branch does the same for
                                // colour.
                                _applyFillPattern = true;

                                _brushColor = ((SolidBrush)_internalBrush).Color;
                            }
                            else
                            {
                                _applyFillColor = true;

                                // The arena converts the brush into a pattern resource, used in
                                // place of a colour by UpdateFillSettings.
                                _brushPattern = _arena.Pattern(_internalBrush);
                            }
                        }
                    }
                }
                get { return _internalBrush; }
            }

            /// <summary>
            /// Assigning a font ends any running decorations. It then fetches the arena font,
            /// selects it on the text operator, derives the metrics and restarts the decorations.
            /// With AutoUnderline or AutoStrikeout set, the new font's style decides whether each
            /// one restarts.
            /// </summary>
            public System.Drawing.Font Font
            {
                set
                {
                    if (_internalFont != value)
                    {
                        bool startUnderline = false;
                        bool startStrikeout = false;

                        if (_underlineStarted)
                        {
                            startUnderline = true;
                            EndUnderline();
                        }

                        if (_strikeoutStarted)
                        {
                            startStrikeout = true;
                            EndStrikeout();
                        }

                        // Font and LocalFont are exclusive: setting this one drops the local font.
                        _internalFont = value;
                        _localFont = null;

                        // Clearing the font leaves decorations ended and keeps the previous _font
                        // and metrics.
                        if (_internalFont == null)
                            return;

                        // The text operator is selected before the arena font is fetched, and
                        // stays selected for the Font call below.
                        _semaphore.Select(_textOperator);
                        bool allowEmbedding = true;
                        // Unless the document asks to embed basic fonts, a font that
                        // CheckBasicFont recognises by its lower-case name is not embedded. Every
                        // other font may be embedded.
                        if ((_arena.Document.Options & DocumentOption.EmbedBasicFonts) != DocumentOption.EmbedBasicFonts)
                            allowEmbedding = !_arena.Document.CheckBasicFont(_internalFont.Name.ToLower());

                        _font = _arena.Font(_internalFont, allowEmbedding);

                        if (_font != null)
                        {
                            _fontSize = _internalFont.SizeInPoints;

                            // Metrics come from the family's design units scaled by size / em
                            // height. Example: 12 pt with cell ascent 1800, descent 400 and em
                            // height 2000 gives ascent 10.8, descent 2.4 and line height 13.2.
                            int shellAscent = _internalFont.FontFamily.GetCellAscent(_internalFont.Style);
                            int shellDescent = _internalFont.FontFamily.GetCellDescent(_internalFont.Style);
                            int totalShellHeight = shellAscent + shellDescent;
                            int emHeight = _internalFont.FontFamily.GetEmHeight(_internalFont.Style);

                            _fontAscent = _fontSize * shellAscent / emHeight;
                            _fontDescent = _fontSize * shellDescent / emHeight;
                            _fontHeight = _fontSize * totalShellHeight / emHeight;

                            // The arena font takes the caller's name, size and style. The text
                            // operator receives it together with its InternalStyle.
                            _font.Name = _internalFont.Name;
                            _font.Size = _fontSize;
                            _font.Style = _internalFont.Style;

                            _textOperator.Font(_font, _font.InternalStyle);
                        }

                        // Auto mode overrides the restart decision. An underlined font starts an
                        // underline even if none was running, and a font without underline stops
                        // one.
                        if (_autoUnderline && _font != null)
                        {
                            if ((_font.Style & FontStyle.Underline) == FontStyle.Underline)
                            {
                                startUnderline = true;
                            }
                            else
                            {
                                startUnderline = false;
                            }
                        }

                        if (_autoStrikeout && _font != null)
                        {
                            if ((_font.Style & FontStyle.Strikeout) == FontStyle.Strikeout)
                            {
                                startStrikeout = true;
                            }
                            else
                            {
                                startStrikeout = false;
                            }
                        }

                        if (startUnderline)
                            StartUnderline();

                        if (startStrikeout)
                            StartStrikeout();
                    }
                }
                get { return _internalFont; }
            }

            /// <summary>
            /// Same flow as Font, for a LocalFont, and it clears Font. Here the metrics are the
            /// arena font's Ascent, Descent and Height multiplied by the size; for example, ascent
            /// 0.8 at size 12 gives 9.6.
            /// </summary>
            public LocalFont LocalFont
            {
                set
                {
                    if (_localFont != value)
                    {
                        bool startUnderline = false;
                        bool startStrikeout = false;

                        if (_underlineStarted)
                        {
                            startUnderline = true;
                            EndUnderline();
                        }

                        if (_strikeoutStarted)
                        {
                            startStrikeout = true;
                            EndStrikeout();
                        }

                        _localFont = value;
                        _internalFont = null;

                        // A null local font ends decorations and leaves _font and the metrics as
                        // they were.
                        if (_localFont == null)
                            return;

                        _semaphore.Select(_textOperator);
                        bool allowEmbedding = true;
                        if ((_arena.Document.Options & DocumentOption.EmbedBasicFonts) != DocumentOption.EmbedBasicFonts)
                            allowEmbedding = !_arena.Document.CheckBasicFont(_localFont.Name.ToLower());

                        _font = _arena.Font(_localFont, allowEmbedding);

                        if (_font != null)
                        {
                            _fontSize = _localFont.Size;

                            _fontAscent = _fontSize * _font.Ascent;
                            _fontDescent = _fontSize * _font.Descent;
                            _fontHeight = _fontSize * _font.Height;

                            _font.Name = _localFont.Name;
                            _font.Size = _fontSize;
                            _font.Style = _localFont.Style;

                            _textOperator.Font(_font, _font.InternalStyle);
                        }

                        if (_autoUnderline && _font != null)
                        {
                            if ((_font.Style & FontStyle.Underline) == FontStyle.Underline)
                            {
                                startUnderline = true;
                            }
                            else
                            {
                                startUnderline = false;
                            }
                        }

                        if (_autoStrikeout && _font != null)
                        {
                            if ((_font.Style & FontStyle.Strikeout) == FontStyle.Strikeout)
                            {
                                startStrikeout = true;
                            }
                            else
                            {
                                startStrikeout = false;
                            }
                        }

                        if (startUnderline)
                            StartUnderline();

                        if (startStrikeout)
                            StartStrikeout();
                    }
                }
                get { return _localFont; }
            }

            /// <summary>
            /// Returns a new snapshot of the metrics derived by the last Font or LocalFont
            /// assignment. All values are zero before any font is set.
            /// </summary>
            public FontMetrics FontMetrics
            {
                get
                {
                    FontMetrics result = new FontMetrics();
                    result.Ascent = _fontAscent;
                    result.Descent = _fontDescent;
                    result.Height = _fontHeight;
                    return result;
                }
            }

            /// <summary>
            /// Only a real change raises _applyCharSpacing, so DrawSolidString writes the spacing
            /// once per change. CharWidth adds this value after every character.
            /// </summary>
            public float CharSpacing
            {
                set
                {
                    if (_charSpacing != value)
                    {
                        _charSpacing = value;
                        _applyCharSpacing = true;
                    }
                }
                get { return _charSpacing; }
            }

            /// <summary>
            /// Takes effect in both measuring and drawing. Each space counts as its glyph width
            /// plus this value, and DrawSolidString positions each word separately to apply it.
            /// </summary>
            public float WordSpacing
            {
                set { _wordSpacing = value; }
                get { return _wordSpacing; }
            }

            /// <summary>
            /// Values last accepted by Opacity(). The State setter may also overwrite them without
            /// writing anything.
            /// </summary>
            public float StrokeOpacity
            {
                get { return _strokeOpacity; }
            }
            public float NonstrokeOpacity
            {
                get { return _nonstrokeOpacity; }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Uses the same opacity for strokes and fills.
            /// </summary>
            public void Opacity(float value)
            {
                Opacity(value, value);
            }

            /// <summary>
            /// Clamps both values into 0..1, so 1.3 becomes 1 and −0.2 becomes 0. Only when a value
            /// differs from the current one does it get a graphics-state resource from the arena
            /// and apply it. If the arena returns none, the stored opacities stay unchanged.
            /// </summary>
            public void Opacity(float stroke, float nonstroke)
            {
                if (stroke < 0) stroke = 0;
                if (stroke > 1) stroke = 1;
                if (nonstroke < 0) nonstroke = 0;
                if (nonstroke > 1) nonstroke = 1;

                if (_strokeOpacity != stroke || _nonstrokeOpacity != nonstroke)
                {
                    // A fresh GraphicsState carries only the two opacities to the arena, which
                    // returns the matching state resource.
                    GraphicsState gs = new GraphicsState();
                    gs.StrokeOpacity = stroke;
                    gs.NonstrokeOpacity = nonstroke;

                    ExtGState ext = _arena.ExtGState(gs);

                    if (ext != null)
                    {
                        // The document's AdvancedMode is switched on only when a resource was
                        // actually obtained.
                        _arena.Document.AdvancedMode = true;

                        _strokeOpacity = stroke;
                        _nonstrokeOpacity = nonstroke;

                        _semaphore.Select(_stateOperator);
                        _stateOperator.Apply(ext);
                        _semaphore.Select(null);

                        // Applying the state resource counts as a state change, so font and matrix
                        // are marked again.
                        _textOperator.ForceApplyFont();
                        _textOperator.ForseApplyMatrix();
                    }
                }
            }

            /// <summary>
            /// Changing this writes nothing by itself. It takes effect the next time
            /// UpdateFillSettings or SaveClip sets the path operator's fill rule.
            /// </summary>
            public bool AlternateFill
            {
                get { return _alternateFill; }
                set { _alternateFill = value; }
            }
            #endregion
        #endregion

        #region Decoration methods
        #region Properties
        /// <summary>
        /// The setter only changes the flag; unlike StartHyperlink and EndHyperlink, it creates or
        /// clears no action.
        /// </summary>
        public bool HyperlinkStarted
        {
            get { return _hyperlinkStarted; }
            set { _hyperlinkStarted = value; }
        }

        public bool HyperlinkPaused
        {
            get { return _hyperlinkPaused; }
            set { _hyperlinkPaused = value; }
        }

        /// <summary>
        /// Setting this flag directly bypasses StartUnderline and EndUnderline. Raising it records
        /// no start point, and clearing it draws nothing.
        /// </summary>
        public bool UnderlineStarted
        {
            get { return _underlineStarted; }
            set { _underlineStarted = value; }
        }

        public bool StrikeoutStarted
        {
            get { return _strikeoutStarted; }
            set { _strikeoutStarted = value; }
        }

        /// <summary>
        /// Checked only when Font or LocalFont is assigned.
        /// </summary>
        public bool AutoUnderline
        {
            get { return _autoUnderline; }
            set { _autoUnderline = value; }
        }

        public bool AutoStrikeout
        {
            get { return _autoStrikeout; }
            set { _autoStrikeout = value; }
        }

        /// <summary>
        /// Snapshot of the caller-level settings: pen, brush, font, character and word spacing,
        /// opacities and fill rule. SaveClip and SaveState push it, and the restores assign it
        /// back.
        /// </summary>
        public GraphicsState State
        {
            get
            {
                GraphicsState result = new GraphicsState();
                result.Font = _internalFont;
                result.Brush = _internalBrush;
                result.Pen = _internalPen;
                result.CharSpacing = _charSpacing;
                result.WordSpacing = _wordSpacing;
                result.StrokeOpacity = _strokeOpacity;
                result.NonstrokeOpacity = _nonstrokeOpacity;
                result.AlternateFill = _alternateFill;
                return result;
            }
            // Reapplies the values through the Font, Brush, Pen and CharSpacing setters, so their
            // change checks and decoration handling run. Word spacing, opacities and fill rule are
            // only stored, not written. Null is ignored, and all force flags are raised
            // afterwards.
            set
            {
                if (value != null)
                {
                    Font = value.Font;
                    Brush = value.Brush;
                    Pen = value.Pen;

                    CharSpacing = value.CharSpacing;
                    WordSpacing = value.WordSpacing;
                    _strokeOpacity = value.StrokeOpacity;
                    _nonstrokeOpacity = value.NonstrokeOpacity;
                    _alternateFill = value.AlternateFill;

                    _applyStrokeColor = true;
                    _applyFillColor = true;
                    _applyFillPattern  = true;
                    _applyLineWidth = true;
                    _applyLineCap = true;
                    _applyLineMiterLimit = true;
                    _applyLineJoin = true;
                    _applyLinePattern = true;

                    _textOperator.ForceApplyFont();
                    _textOperator.ForseApplyMatrix();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Finishes drawing on the arena. It draws any running underline or strikeout, pops one
        /// state level, and clears pen, brush and font so a later Reopen starts from empty
        /// settings. If every other save was already restored, the level popped is the
        /// constructor's or Reopen's full-arena clip.
        /// </summary>
        public void Flush()
        {
            // Decorations are drawn first, while pen, brush, font and clip still hold their
            // current values.
            if (_underlineStarted) EndUnderline();
            if (_strikeoutStarted) EndStrikeout();
            RestoreClip();
            Pen = null;
            Brush = null;
            Font = null;
        }

        /// <summary>
        /// Starts drawing again after Flush. It resets the text matrix and pushes a fresh
        /// full-arena clip. The origin is passed as −OffsetX/−OffsetY because SaveClip adds the
        /// offsets back: with offset (5, 10) the clip's left is −5 + 5 = 0 and its top maps to the
        /// arena's top edge.
        /// </summary>
        public void Reopen()
        {
            _semaphore.Select(null);
            _textOperator.ForceApplyFont();
            _textOperator.Matrix.Values(1, 0, 0, 1, 0, 0);
            _textOperator.ForseApplyMatrix();

            SaveClip(-_offsetX, -_offsetY, _arenaWidth, _arenaHeight);
        }

        /// <summary>
        /// Advance of one character: font size × text-matrix x scale × glyph width / 1000, plus
        /// character spacing. Example: 12 pt, scale 1, glyph width 500 and spacing 0.5 give 12 ×
        /// 500 / 1000 + 0.5 = 6.5. Returns 0, spacing included, when no font is set.
        /// </summary>
        public float CharWidth(char ch)
        {
            float width = 0;

            if (_font != null)
            {
                float xScale = _fontSize * _textOperator.Matrix.XScale;
                width = xScale * _font.GlyphWidth(ch) / 1000f;
                width += _charSpacing;
            }

            return width;
        }

        /// <summary>
        /// Measures the whole array.
        /// </summary>
        public float StringWidth(char[] text)
        {
            return StringWidth(text, text.Length);
        }

        /// <summary>
        /// Measures at most count characters, or the whole array if it is shorter, by summing
        /// CharWidth.
        /// </summary>
        public float StringWidth(char[] text, int count)
        {
            float width = 0;
            int i = 0;
            int length = text.Length;

            if (length > count)
                length = count;

            // With word spacing set, a space is counted as its glyph width plus the word
            // spacing.
            if (_wordSpacing == 0)
            {
                for (; i < length; i++)
                    width += CharWidth(text[i]);
            }
            else
            {
                char ch;

                while (i < length)
                {
                    ch = text[i];

                    // Example: word spacing 2 and a space glyph 3 wide add 5 for each space.
                    if (ch == ' ')
                        width += CharWidth(ch) + _wordSpacing;
                    else
                        width += CharWidth(ch);

                    i++;
                }
            }

            return width;
        }

        /// <summary>
        /// Same measurement for a whole string, including the extra word spacing for each space.
        /// </summary>
        public float StringWidth(string text)
        {
            float width = 0;
            int i = 0;
            int length = text.Length;

            if (_wordSpacing == 0)
            {
                for (; i < length; i++)
                    width += CharWidth(text[i]);
            }
            else
            {
                char ch;

                while (i < length)
                {
                    ch = text[i];

                    if (ch == ' ')
                        width += CharWidth(ch) + _wordSpacing;
                    else
                        width += CharWidth(ch);

                    i++;
                }
            }

            return width;
        }

        /// <summary>
        /// Flips a downward caller y into the arena's upward y: with height 800, y 100 becomes 700.
        /// Applying it twice returns the original value, which DrawSolidString relies on when it
        /// converts back for link areas.
        /// </summary>
        public float InvertY(float value)
        {
            return _arenaHeight - value;
        }

        /// <summary>
        /// Caller x to output x: 10 with OffsetX 5 gives 15.
        /// </summary>
        public float TranslateX(float value)
        {
            return (value + _offsetX);
        }

        /// <summary>
        /// Caller y to output y, the same way the drawing methods convert it: height 800, y 100 and
        /// OffsetY 20 give 680.
        /// </summary>
        public float TranslateY(float value)
        {
            value = InvertY(value);
            value -= _offsetY;
            return value;
        }

        /// <summary>
        /// Starts a URI link and, if asked, an underline at the current cursor. The underline
        /// starts even when uri is null.
        /// </summary>
        public void StartHyperlink(String uri,bool underlineOn)
        {
            StartHyperlink(uri);

            if(underlineOn)
                StartUnderline();
        }

        public void StartHyperlink(Destination destination,bool underlineOn)
        {
            StartHyperlink(destination);

            if(underlineOn)
                StartUnderline();
        }

        /// <summary>
        /// Creates a URI action, registers it with the document and keeps it for the link areas
        /// later text creates. A null uri starts nothing and leaves any previous action and flag as
        /// they were.
        /// </summary>
        public void StartHyperlink(String uri)
        {
            if (uri != null)
            {
                _hyperlinkStarted = true;
                _action = new URIAction(uri);
                _arena.Document.Add(_action);
            }
        }

        /// <summary>
        /// Same as the URI form, with a GotoAction to a destination; a null destination starts
        /// nothing.
        /// </summary>
        public void StartHyperlink(Destination destination)
        {
            if (destination != null)
            {
                _hyperlinkStarted = true;
                _action = new GotoAction(destination);
                _arena.Document.Add(_action);
            }
        }

        /// <summary>
        /// The underline is ended first when asked, so it is drawn before the link state is
        /// cleared.
        /// </summary>
        public void EndHyperlink(bool underlineOff)
        {
            if (underlineOff)
                EndUnderline();

            EndHyperlink();
        }
        
        /// <summary>
        /// While paused, DrawSolidString adds no link areas but the action is kept. ResumeHyperlink
        /// then continues the same link.
        /// </summary>
        public void PauseHyperlink()
        {
            _hyperlinkPaused = true;
        }

        public void ResumeHyperlink()
        {
            _hyperlinkPaused = false;
        }
        
        /// <summary>
        /// Clears the flag and the action. Annotations already added keep their own reference to
        /// the action.
        /// </summary>
        public void EndHyperlink()
        {
            _hyperlinkStarted = false;
            _action = null;
        }
        
        /// <summary>
        /// Link area with border width 0, in black.
        /// </summary>
        public void HyperlinkArea(float x, float y, float width, float height)
        {
            HyperlinkArea(x, y, width, height, 0, Color.Black);
        }

        /// <summary>
        /// Adds a link annotation for a rectangle given in caller coordinates, only when the arena
        /// is a Page; other arenas ignore it. The rectangle's lower edge lies at output y − height:
        /// arena height 800, y 100 and height 12 give a bottom of 688 and a top of 700.
        /// </summary>
        public void HyperlinkArea(float x, float y, float width, float height,int borderWidth, Color color)
        {
            if (_arena is Page)
            {
                Page page = (Page)_arena;
                y = InvertY(y);
                x += _offsetX;
                y -= _offsetY;

                LinkAnnot link = new LinkAnnot();
                link.Rect = new RectangleF(x, y - height, width, height);
                link.BorderWidth = borderWidth;
                link.Color = color;
                // The annotation uses the action current at this moment. With no link started it
                // is null.
                link.Action = _action;
                page.Annots.Add(link);
            }
        }

        /// <summary>
        /// Records where the underline begins: the cursor x, and a y one sixth of the scaled font
        /// size below the baseline. Example: cursor y 100, ascent 10.8, size 12 and scale 1 give
        /// 100 + 10.8 + 2 = 112.8 in caller coordinates. A second call while started changes
        /// nothing.
        /// </summary>
        public void StartUnderline()
        {
            if (!_underlineStarted)
            {
                _underlineStarted = true;
                _underlineX = _posX;
                float pos = _fontSize * _textOperator.Matrix.XScale / 6f;
                _underlineY = _posY + _fontAscent + pos;
            }
        }

        /// <summary>
        /// Draws the recorded underline from its start to the cursor, less the trailing character
        /// spacing, then resets the start point. The line is one tenth of the scaled font size
        /// thick, 1.2 for 12 pt. It takes the brush colour when the brush is a non-transparent
        /// solid colour, and black otherwise.
        /// </summary>
        public void EndUnderline()
        {
            if (_underlineStarted)
            {
                _underlineStarted = false;
                // Start and end are compared in hundredths; Convert.ToInt32 rounds to the nearest
                // integer, ties to even. An underline shorter than about 0.005 therefore draws
                // nothing.
                int _posX1 = Convert.ToInt32(_underlineX * 100f);
                int _posX2 = Convert.ToInt32(_posX * 100f);

                if (_posX1 != _posX2)
                {
                    // The caller's pen is put back after the line is drawn; both assignments go
                    // through the Pen setter.
                    Pen oldPen = _internalPen;

                    float width = _fontSize * _textOperator.Matrix.XScale / 10f;
                    Color color = Color.Black;

                    if (_brushPattern == null && _brushColor != Color.Transparent)
                        color = _brushColor;

                    Pen newPen = new Pen(color, width);

                    Pen = newPen;
                    DrawLine(_underlineX, _underlineY, _posX - _charSpacing, _underlineY);
                    Pen = oldPen;
                }

                _underlineX = 0;
                _underlineY = 0;
            }
        }

        /// <summary>
        /// Like StartUnderline, but a third of the scaled font size above the baseline. Cursor y
        /// 100, ascent 10.8 and size 12 give 100 + 10.8 − 4 = 106.8.
        /// </summary>
        public void StartStrikeout()
        {
            if (!_strikeoutStarted)
            {
                _strikeoutStarted = true;
                _strikeoutX = _posX;
                float pos = _fontSize * _textOperator.Matrix.XScale / 3f;
                _strikeoutY = _posY + _fontAscent - pos;
            }
        }

        /// <summary>
        /// Same drawing, colour, thickness and reset as EndUnderline, for the strikeout line.
        /// </summary>
        public void EndStrikeout()
        {
            if (_strikeoutStarted)
            {
                _strikeoutStarted = false;

                int _posX1 = Convert.ToInt32(_strikeoutX * 100f);
                int _posX2 = Convert.ToInt32(_posX * 100f);

                if (_posX1 != _posX2)
                {
                    Pen oldPen = _internalPen;

                    float width = _fontSize * _textOperator.Matrix.XScale / 10f;
                    Color color = Color.Black;

                    if (_brushPattern == null && _brushColor != Color.Transparent)
                        color = _brushColor;

                    Pen newPen = new Pen(color, width);

                    Pen = newPen;
                    DrawLine(_strikeoutX, _strikeoutY, _posX - _charSpacing, _strikeoutY);
                    Pen = oldPen;
                }

                _strikeoutX = 0;
                _strikeoutY = 0;
            }
        }

        /// <summary>
        /// Moves the cursor by a delta. Only a vertical move splits running decorations, so after a
        /// horizontal shift an underline simply extends to wherever the next text ends.
        /// </summary>
        public void ShiftTextPosition(float shiftX, float shiftY)
        {
            bool startUnderline = false;
            bool startStrikeout = false;

            if (shiftY != 0)
            {
                if (_underlineStarted)
                {
                    startUnderline = true;
                    EndUnderline();
                }

                if (_strikeoutStarted)
                {
                    startStrikeout = true;
                    EndStrikeout();
                }
            }

            _posX += shiftX;
            _posY += shiftY;

            if (startUnderline)
                StartUnderline();

            if (startStrikeout)
                StartStrikeout();
        }

        /// <summary>
        /// Moves the cursor to an absolute point. Old and new values are compared in hundredths:
        /// 10.001 and 10.004 both become 1000, so such a move is ignored and decorations continue.
        /// A real move ends running decorations at the old cursor and restarts them at the new one.
        /// </summary>
        public void TextPosition(float x, float y)
        {
            int _posX1 = Convert.ToInt32(_posX * 100f);
            int _posX2 = Convert.ToInt32(x * 100f);
            int _posY1 = Convert.ToInt32(_posY * 100f);
            int _posY2 = Convert.ToInt32(y * 100f);

            if (_posX1 != _posX2 || _posY1 != _posY2)
            {
                bool startUnderline = false;
                bool startStrikeout = false;

                if (_underlineStarted)
                {
                    startUnderline = true;
                    EndUnderline();
                }

                if (_strikeoutStarted)
                {
                    startStrikeout = true;
                    EndStrikeout();
                }

                _posX = x;
                _posY = y;

                if (startUnderline)
                    StartUnderline();

                if (startStrikeout)
                    StartStrikeout();
            }
        }
        #endregion
        #endregion

        #region Text methods
            #region DrawString
                /// <summary>
                /// Draws at the current cursor, which DrawSolidString then moves to the end of the
                /// text.
                /// </summary>
                public void DrawString(char[] text)
                {
                    DrawString(_posX, _posY, text, text.Length);
                }

                public void DrawString(char[] text, int count)
                {
                    DrawString(_posX, _posY, text, count);
                }

                public void DrawString(float x, float y, char[] text)
                {
                        DrawString(x, y, text, text.Length);
                }

                /// <summary>
                /// Breaks the text at every carriage return and line feed and draws each run with
                /// DrawSolidString. Each break character moves down one font line height while x
                /// stays put. Example: "ab", a line feed, then "cd" at (10, 20) with line height 14
                /// draws "ab" at y 20 and "cd" at y 34. Null text draws nothing.
                /// </summary>
                public void DrawString(float x, float y, char[] text, int count)
                {
                    if (text == null)
                        return;

                    int length = text.Length;

                    if (length > count)
                        length = count;

                    // One buffer holds the current run; j is its length and goes back to 0 after
                    // each break.
                    char[] chars = new char[length];

                    int j = 0;
                    float x1 = x;
                    float y1 = y;

                    for (int i = 0; i < length; i++)
                    {
                        char ch = text[i];

                        if (ch == '\r' || ch == '\n')
                        {
                            // The shared buffer can be reused because DrawSolidString only works
                            // on its first j entries.
                            if (j > 0)
                                DrawSolidString(x1, y1, chars, j);

                            j = 0;
                            y1 += _fontHeight;
                        }
                        else
                        {
                            chars[j] = ch;
                            j++;
                        }
                    }

                    if (j > 0)
                        DrawSolidString(x1, y1, chars, j);
                }

                /// <summary>
                /// The string forms copy to a new char array first, so DrawSolidString's in-place
                /// edits never reach the caller's string.
                /// </summary>
                public void DrawString(string text)
                {
                    DrawString(_posX, _posY, text.ToCharArray(), text.Length);
                }

                public void DrawString(float x, float y, string text)
                {
                    DrawString(x, y, text.ToCharArray(), text.Length);
                }

                public void DrawSolidString(char[] text)
                {
                    DrawSolidString(_posX, _posY, text, text.Length);
                }

                public void DrawSolidString(char[] text, int count)
                {
                    DrawSolidString(_posX, _posY, text, count);
                }

                public void DrawSolidString(float x, float y, char[] text)
                {
                    DrawSolidString(x, y, text, text.Length);
                }

                /// <summary>
                /// Draws one line of text at (x, y), where y is the top of the line in caller
                /// coordinates. It moves the cursor, advances it by the measured width, and adds a
                /// link area when a hyperlink is active and not paused. Glyphs are written only
                /// when the brush has a colour or a pattern. Empty text, or text whose first
                /// character is a control character, draws nothing and leaves the cursor alone.
                /// </summary>
                public void DrawSolidString(float x, float y, char[] text, int count)
                {
                    if (text == null)
                        return;

                    int length = text.Length;

                    if (length > count)
                        length = count;

                    if ((length == 0) || (text[0] < 32))
                        return;

                    // Other control characters become spaces in the passed array itself, before
                    // measuring and output.
                    for (int i = 0; i < length; i++)
                    {
                        if (text[i] < 32)
                            text[i] = ' ';
                    }

                    // The order matters. TextPosition first ends any decoration at the old cursor;
                    // the cursor then jumps to the end of this text, so a decoration running
                    // through it ends after the last character.
                    TextPosition(x, y);
                    _posX = x + StringWidth(text, count);
                    _posY = y;
                    // Output coordinates. The text origin is set one ascent below the top of the
                    // line.
                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;

                    _semaphore.Select(_textOperator);
                    _textOperator.Position(x, y - _fontAscent);

                    if (_hyperlinkStarted && !_hyperlinkPaused)
                    {
                        // Undoing the offsets and applying InvertY again recovers the caller's x
                        // and y, which HyperlinkArea then converts once more.
                        float px1 = x - _offsetX;
                        float py1 = y + _offsetY;
                        py1 = InvertY(py1);
                        float width = 0;

                        // Subtracting a negative spacing widens the link area by its size: spacing
                        // −0.5 over a 40-wide string gives 40.5.
                        if (_charSpacing < 0)
                        {
                            width = StringWidth(text, count) - _charSpacing;
                        }
                        else
                        {
                            width = StringWidth(text, count);
                        }
                        HyperlinkArea(px1, py1, width, _fontHeight);
                    }

                    // With a transparent solid brush and no pattern nothing is written, although
                    // the cursor and any link area were already updated.
                    if (_brushPattern != null || _brushColor != Color.Transparent)
                    {
                        UpdateFillSettings(Target.Text);

                        // Character spacing is written at most once per change of CharSpacing.
                        if (_applyCharSpacing)
                        {
                            _textOperator.CharSpacing(_charSpacing);
                            _applyCharSpacing = false;
                        }

                        // Without word spacing, the whole run goes out in one piece from the
                        // position set above.
                        if (_wordSpacing == 0)
                        {
                            _textOperator.OutText(text, length);
                        }
                        else
                        {
                            // With word spacing, each word plus its trailing space is positioned
                            // and written on its own. The next word starts after the measured
                            // width plus the word spacing. Example: "ab cd" with every glyph 5
                            // wide and spacing 3 writes "ab " at x and "cd" at x + 15 + 3.
                            int i = 0;
                            int j = 0;
                            float width = 0;
                            char[] chars = new char[length];
                            float x1 = x;
                            float y1 = y - _fontAscent;
                            for (i = 0; i < length; i++)
                            {
                                char ch = text[i];
                                chars[j] = ch;
                                width += CharWidth(ch);
                                j++;

                                if (ch == ' ')
                                {
                                    _textOperator.Position(x1, y1);
                                    _textOperator.OutText(chars, j);
                                    x1 += width + _wordSpacing;
                                    width = 0;
                                    j = 0;
                                }
                            }
                            
                            if (j != 0)
                            {
                                _textOperator.Position(x1, y1);
                                _textOperator.OutText(chars, j);
                            }
                        }
                    }
                }

                public void DrawSolidString(string text)
                {
                    DrawSolidString(_posX, _posY, text.ToCharArray(), text.Length);
                }

                public void DrawSolidString(float x, float y, string text)
                {
                    DrawSolidString(x, y, text.ToCharArray(), text.Length);
                }
            #endregion

            #region Document element layer methods
                /// <summary>
                /// Places a layout block at (x, y) and lets it measure and then draw itself through
                /// this Graphics. A width or height above 0 is fixed on the block; 0 or less leaves
                /// that dimension to the block's own measurement. Null blocks are ignored.
                /// </summary>
                public void DrawBlock(float x, float y, float width, float height, Block block)
                {
                    if (block == null)
                        return;

                    block.Left = x;
                    block.Top = y;
                    if (width > 0)
                    {
                        block.Width = width;
                        block.WidthIsFixed = true;
                    }
                    if (height > 0)
                    {
                        block.Height = height;
                        block.HeightIsFixed = true;
                    }
                    
                    block.Measure(this);
                    block.Draw(this);
                }

                /// <summary>
                /// These wrappers pass 0 as the height, so groups, text, tables, grids and lists
                /// always get their height from measuring.
                /// </summary>
                public void DrawGroup(float x, float y, float width, Group group)
                {
                    DrawBlock(x, y, width, 0, group);
                }

                public void DrawText(float x, float y, float width, Text text)
                {
                    DrawBlock(x, y, width, 0, text);
                }

                /// <summary>
                /// Images, horizontal rules and shapes may also receive a fixed height.
                /// </summary>
                public void DrawImage(float x, float y, float width, float height, Layout.Image image)
                {
                    DrawBlock(x, y, width, height, image);
                }

                public void DrawTable(float x, float y, float width, Table table)
                {
                    DrawBlock(x, y, width, 0, table);
                }

                public void DrawGrid(float x, float y, float width, Grid grid)
                {
                    DrawBlock(x, y, width, 0, grid);
                }

                public void DrawList(float x, float y, float width, List list)
                {
                    DrawBlock(x, y, width, 0, list);
                }

                public void DrawHR(float x, float y, float width, float height, HR hr)
                {
                    DrawBlock(x, y, width, height, hr);
                }

                public void DrawShape(float x, float y, float width, float height, Shape shape)
                {
                    DrawBlock(x, y, width, height, shape);
                }
            #endregion
        #endregion

        #region Graphics methods
            #region Support methods
                /// <summary>
                /// Writes the brush's fill to the chosen operator only when it differs from what
                /// was last written or a force flag is up. A pattern takes precedence over a
                /// colour. Colour channels are scaled to 0..1: R 255 becomes 1 and 51 becomes 0.2.
                /// The path operator's fill rule is set from AlternateFill on every call, whatever
                /// the target.
                /// </summary>
                private void UpdateFillSettings(Target target)
                {
                    if (_brushPattern != null)
                    {
                        if ((_applyFillPattern) || (_fillPattern != _brushPattern))
                        {
                            Target v = target;
                            switch (v)
                            {
                                case Target.Text:
                                    _textOperator.FillPattern(_brushPattern);
                                    break;
                                case Target.Path:
                                    _pathOperator.FillPattern(_brushPattern);
                                    break;
                                default:
                                    break;
                            }
                            _fillPattern = _brushPattern;
                            _applyFillPattern = false;
                        }
                    }
                    else
                    {
                        if ((_applyFillColor) || (_fillColor != _brushColor))
                        {
                            float r = (float)_brushColor.R / 255f;
                            float g = (float)_brushColor.G / 255f;
                            float b = (float)_brushColor.B / 255f;

                            Target v = target;
                            switch (v)
                            {
                                case Target.Text:
                                    _textOperator.FillColor(r, g, b);
                                    break;
                                case Target.Path:
                                    _pathOperator.FillColor(r, g, b);
                                    break;
                                default:
                                    break;
                            }
                            _fillColor = _brushColor;
                            _applyFillColor = false;
                        }
                    }

                    if (_alternateFill)
                    {
                        _pathOperator.Alternate = true;
                    }
                    else
                    {
                        _pathOperator.Alternate = false;
                    }
                }

                /// <summary>
                /// Writes the pen colour as a stroke colour, scaled to 0..1 like the fill colour,
                /// when it changed or the force flag is up. Only the Path target has an output
                /// call.
                /// </summary>
                private void UpdateStrokeSettings(Target target)
                {
                    if ((_applyStrokeColor) || (_strokeColor != _penColor))
                    {
                        float r = (float)_penColor.R / 255f;
                        float g = (float)_penColor.G / 255f;
                        float b = (float)_penColor.B / 255f;

                        Target v = target;
                        switch (v)
                        {
                            case Target.Path:
                                _pathOperator.StrokeColor(r, g, b);
                                break;
                            default:
                                break;
                        }
                        _strokeColor = _penColor;
                        _applyStrokeColor = false;
                    }
                }

                /// <summary>
                /// Width, cap, miter limit, join and dash pattern are each written independently,
                /// when they differ from the cached value or their force flag is set, and then
                /// cached. Unchanged settings produce no output.
                /// </summary>
                private void UpdateLineSettings()
                {
                    if ((_applyLineWidth) || (_lineWidth != _penWidth))
                    {
                        _pathOperator.LineWidth(_penWidth);
                        _lineWidth = _penWidth;
                        _applyLineWidth = false;
                    }

                    if ((_applyLineCap) || (_lineCap != _penCap))
                    {
                        _pathOperator.LineCap(_penCap);
                        _lineCap = _penCap;
                        _applyLineCap = false;
                    }

                    if ((_applyLineMiterLimit) || (_lineMiterLimit != _penMiterLimit))
                    {
                        _pathOperator.LineMiterLimit(_penMiterLimit);
                        _lineMiterLimit = _penMiterLimit;
                        _applyLineMiterLimit = false;
                    }

                    if ((_applyLineJoin) || (_lineJoin != _penJoin))
                    {
                        _pathOperator.LineJoin(_penJoin);
                        _lineJoin = _penJoin;
                        _applyLineJoin = false;
                    }

                    if ((_applyLinePattern) || (_linePattern != _penPattern))
                    {
                        _pathOperator.LinePattern(_penPattern);
                        _linePattern = _penPattern;
                        _applyLinePattern = false;
                    }
                }
            #endregion

            #region DrawRectangle
                public void DrawRectangle(float x, float y, float width, float height)
                {
                    DrawRectangle(x, y, width, height, PaintMode.Stroke);
                }

                public void FillRectangle(float x, float y, float width, float height)
                {
                    DrawRectangle(x, y, width, height,PaintMode.Fill);
                }

                public void ClipRectangle(float x, float y, float width, float height)
                {
                    DrawRectangle(x, y, width, height, PaintMode.Clip);
                }

                /// <summary>
                /// Strokes, fills or clips a rectangle whose top-left corner is (x, y) in caller
                /// coordinates. Outside a shape, stroke needs a pen colour, and fill needs a pen
                /// colour, a brush colour or a pattern; otherwise nothing happens. Clip has no
                /// colour check. Inside a shape, only the four edges are appended to the open path.
                /// </summary>
                public void DrawRectangle(float x, float y, float width, float height, PaintMode mode)
                {
                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;
                    }

                    // Example: arena height 800, (10, 20) and size 100 × 50 give output corners at
                    // y 780 and 730.
                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;

                    if (!_shapeStarted)
                    {
                        _semaphore.Select(_pathOperator);
                    }

                    float x1 = x;
                    float y1 = y;
                    float x2 = x1 + width;
                    float y2 = y1 - height;

                    // Stroke settings are written for fill and clip too, because a fill may also
                    // outline with the pen.
                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    _pathOperator.MoveTo(x1, y1);
                    _pathOperator.LineTo(x2, y1);
                    _pathOperator.LineTo(x2, y2);
                    _pathOperator.LineTo(x1, y2);
                    _pathOperator.ClosePath();

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            // A fill also strokes when a pen colour is currently written, and
                            // fills when a colour or pattern is. UpdateStrokeSettings and
                            // UpdateFillSettings have just brought those cached values up to date.
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        // Paints the path, releases the operator and marks the text matrix to be
                        // written again before the next text.
                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawRoundRect
                public void DrawRoundRect(float x, float y, float width, float height, float ew, float eh)
                {
                    DrawRoundRect(x, y, width, height, ew, eh, PaintMode.Stroke);
                }

                public void FillRoundRect(float x, float y, float width, float height, float ew, float eh)
                {
                    DrawRoundRect(x, y, width, height, ew, eh, PaintMode.Fill);
                }

                public void ClipRoundRect(float x, float y, float width, float height, float ew, float eh)
                {
                    DrawRoundRect(x, y, width, height, ew, eh, PaintMode.Clip);
                }

                /// <summary>
                /// Builds a rounded rectangle from four straight edges and four quarter-ellipse
                /// corners, each corner a single cubic curve. ew and eh are the full width and
                /// height of the corner ellipse, so the corner radii are half of them. Checks,
                /// settings and painting follow DrawRectangle.
                /// </summary>
                public void DrawRoundRect(float x, float y, float width, float height, float ew, float eh, PaintMode mode)
                {
                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if(mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;
                    }

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;

                    if (!_shapeStarted)
                    {
                        _semaphore.Select(_pathOperator);
                    }

                    // Corner radii: ew 20 and eh 10 give 10 and 5.
                    float aw = ew / 2;
                    float ah = eh / 2;

                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    //Points
                    float r1Sx = x + aw;            float r1Sy = y;
                    // Endpoints in output coordinates, in path order from the top edge: top edge,
                    // top-right corner, right edge, bottom-right corner, bottom edge, bottom-left
                    // corner, left edge, and back to the top edge.
                    float r1Ex = x + width - aw;    float r1Ey = y;
                    float r1E1x = x + width;        float r1E1y = y - ah;
                    float r2Ex = x + width;         float r2Ey = y - height + ah;
                    float r2E1x = x + width - aw;   float r2E1y = y - height;
                    float r3Ex = x + aw;            float r3Ey = y - height;
                    float r3E1x = x;                float r3E1y = y - height + ah;
                    float r4Ex = x;                 float r4Ey = y - ah;

                    //Calculation Points
                    float Sa = 0.00F;
                    // Each corner uses one 90° arc from Sa to Ea in radians, here 0 to π/2 for the
                    // top-right corner.
                    float Ea = 1.5707964F;
                    float Cs = (float)System.Math.Sin(Sa);
                    float Cc = (float)System.Math.Cos(Sa);

                    float Cs1 = (float)System.Math.Sin(Ea);
                    float Cc1 = (float)System.Math.Cos(Ea);

                    // Fk = 4/3 × (1 − cos(θ/2)) / sin(θ/2). For θ = π/2 it is about 0.5523, the
                    // handle length that makes a cubic curve follow a quarter circle.
                    float Fk = 4 * (float)(1 - System.Math.Cos((Ea - Sa) / 2)) / (float)System.Math.Sin((Ea - Sa) / 2) / 3;
                    // Control points are the handles at Ea and at Sa on an ellipse with radii aw
                    // and ah, moved to the corner centre (r1Ex, r1E1y). The curve runs from the Ea
                    // end to the Sa end, so the first control point belongs to Ea.
                    float collor1x = aw * (Cc1 + Fk * Cs1);
                    float collor1y = ah * (Cs1 - Fk * Cc1);

                    float collor3x = aw * (Cc - Fk * Cs);
                    float collor3y = ah * (Cs + Fk * Cc);

                    collor1x = collor1x + r1Ex;
                    collor1y = collor1y + r1E1y;

                    collor3x = collor3x + r1Ex;
                    collor3y = collor3y + r1E1y;

                    // Bottom-right corner: 3π/2 to 2π around (r2E1x, r2Ey), again drawn from Ea to
                    // Sa.
                    Sa = 4.712389F;
                    Ea = 6.2831855F;

                    Cs = (float)System.Math.Sin(Sa);
                    Cc = (float)System.Math.Cos(Sa);
                    Cs1 = (float)System.Math.Sin(Ea);
                    Cc1 = (float)System.Math.Cos(Ea);

                    Fk = 4 * (float)(1 - System.Math.Cos((Ea - Sa) / 2)) / (float)System.Math.Sin((Ea - Sa) / 2) / 3;
                    float collor1x1 = aw * (Cc1 + Fk * Cs1);
                    float collor1y1 = ah * (Cs1 - Fk * Cc1);

                    float collor3x1 = aw * (Cc - Fk * Cs);
                    float collor3y1 = ah * (Cs + Fk * Cc);

                    collor1x1 = collor1x1 + r2E1x;
                    collor1y1 = collor1y1 + r2Ey;
                    collor3x1 = collor3x1 + r2E1x;
                    collor3y1 = collor3y1 + r2Ey;

                    // Bottom-left corner: π to 3π/2 around (r3Ex, r3E1y).
                    Sa = 3.1415927F;
                    Ea = 4.712389F;

                    Cs = (float)System.Math.Sin(Sa);
                    Cc = (float)System.Math.Cos(Sa);
                    Cs1 = (float)System.Math.Sin(Ea);
                    Cc1 = (float)System.Math.Cos(Ea);

                    Fk = 4 * (float)(1 - System.Math.Cos((Ea - Sa) / 2)) / (float)System.Math.Sin((Ea - Sa) / 2) / 3;
                    float lor2x = aw * (Cc1 + Fk * Cs1);
                    float lor2y = ah * (Cs1 - Fk * Cc1);

                    float lor3x = aw * (Cc - Fk * Cs);
                    float lor3y = ah * (Cs + Fk * Cc);

                    lor2x = lor2x + r3Ex;
                    lor2y = lor2y + r3E1y;

                    lor3x = lor3x + r3Ex;
                    lor3y = lor3y + r3E1y;

                    // Top-left corner: π/2 to π around (r1Sx, r4Ey). It ends on the path's
                    // starting point.
                    Sa = 1.5707964F;
                    Ea = 3.1415927F;

                    Cs = (float)System.Math.Sin(Sa);
                    Cc = (float)System.Math.Cos(Sa);
                    Cs1 = (float)System.Math.Sin(Ea);
                    Cc1 = (float)System.Math.Cos(Ea);

                    Fk = 4 * (float)(1 - System.Math.Cos((Ea - Sa) / 2)) / (float)System.Math.Sin((Ea - Sa) / 2) / 3;
                    float lor4x = aw * (Cc1 + Fk * Cs1);
                    float lor4y = ah * (Cs1 - Fk * Cc1);

                    float lor5x = aw * (Cc - Fk * Cs);
                    float lor5y = ah * (Cs + Fk * Cc);

                    lor4x = lor4x + r1Sx;
                    lor4y = lor4y + r4Ey;

                    lor5x = lor5x + r1Sx;
                    lor5y = lor5y + r4Ey;

                    // With ew and eh both 0, the corners shrink to points and the result is a
                    // plain rectangle.
                    _pathOperator.MoveTo(r1Sx, r1Sy);
                    _pathOperator.LineTo(r1Ex, r1Ey);
                    _pathOperator.CurveTo(collor1x, collor1y, collor3x, collor3y, r1E1x, r1E1y);
                    _pathOperator.LineTo(r2Ex, r2Ey);
                    _pathOperator.CurveTo(collor1x1, collor1y1, collor3x1, collor3y1, r2E1x, r2E1y);
                    _pathOperator.LineTo(r3Ex, r3Ey);

                    _pathOperator.CurveTo(lor2x, lor2y, lor3x, lor3y, r3E1x, r3E1y);
                    _pathOperator.LineTo(r4Ex, r4Ey);
                    _pathOperator.CurveTo(lor4x, lor4y, lor5x, lor5y, r1Sx, r1Sy);
                    _pathOperator.ClosePath();

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawLine
                /// <summary>
                /// Strokes one segment between two caller points, and needs a pen colour unless a
                /// shape is open. Inside a shape it only appends a MoveTo and a LineTo, starting a
                /// new subpath.
                /// </summary>
                public void DrawLine(float x1, float y1, float x2, float y2)
                {
                    if (!_shapeStarted && _penColor == Color.Transparent)
                        return;

                    y1 = InvertY(y1);
                    y2 = InvertY(y2);
                    x1 += _offsetX;
                    y1 -= _offsetY;
                    x2 += _offsetX;
                    y2 -= _offsetY;

                    if (!_shapeStarted)
                    {
                        _semaphore.Select(_pathOperator);
                    }

                    float fx1 = x1;
                    float fy1 = y1;
                    float fx2 = x2;
                    float fy2 = y2;

                    if (!_shapeStarted)
                    {
                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    _pathOperator.MoveTo(fx1, fy1);
                    _pathOperator.LineTo(fx2, fy2);

                    if (!_shapeStarted)
                    {
                        _pathOperator.Stroke = true;
                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawLines
                /// <summary>
                /// Strokes an open polyline through all points and never fills. Null or fewer than
                /// two points draw nothing.
                /// </summary>
                public void DrawLines(PointF[] points)
                {
                    if (points == null || points.Length < 2)
                        return;

                    if (!_shapeStarted)
                    {
                        if (_penColor == Color.Transparent)
                            return;

                        _semaphore.Select(_pathOperator);
                        UpdateStrokeSettings(Target.Path);
                    }

                    // Each point is converted with the offset and flip inline, the same conversion
                    // the other methods use.
                    float x = points[0].X + _offsetX;
                    float y = InvertY(points[0].Y) - _offsetY;

                    if (!_shapeStarted)
                    {
                        UpdateLineSettings();
                    }

                    _pathOperator.MoveTo(x, y);

                    for (int i = 1, j = points.Length; i < j; i++)
                    {
                        x = points[i].X + _offsetX;
                        y = InvertY(points[i].Y) - _offsetY;
                        _pathOperator.LineTo(x, y);
                    }
                    
                    if (!_shapeStarted)
                    {
                        _pathOperator.Stroke = true;
                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawPolygon
                public void DrawPolygon(PointF[] points)
                {
                    DrawPolygon(points, PaintMode.Stroke);
                }

                public void FillPolygon(PointF[] points)
                {
                    DrawPolygon(points, PaintMode.Fill);
                }

                public void ClipPolygon(PointF[] points)
                {
                    DrawPolygon(points, PaintMode.Clip);
                }

                /// <summary>
                /// Closed polygon of at least three points. ClosePath joins the last point back to
                /// the first, so the points need not repeat the first one.
                /// </summary>
                public void DrawPolygon(PointF[] points, PaintMode mode)
                {
                    if (points == null || points.Length < 3)
                        return;

                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;

                        _semaphore.Select(_pathOperator);

                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                    }

                    float x = points[0].X + _offsetX;
                    float y = InvertY(points[0].Y) - _offsetY;

                    if (!_shapeStarted)
                    {
                        UpdateLineSettings();
                    }

                    _pathOperator.MoveTo(x, y);

                    for (int i = 1, j = points.Length; i < j; i++)
                    {
                        x = points[i].X + _offsetX;
                        y = InvertY(points[i].Y) - _offsetY;
                        _pathOperator.LineTo(x, y);
                    }
                    
                    _pathOperator.ClosePath();

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawEllipse
                public void DrawEllipse(float x, float y, float width, float height)
                {
                    DrawEllipse(x, y, width, height, PaintMode.Stroke);
                }

                public void FillEllipse(float x, float y, float width, float height)
                {
                    DrawEllipse(x, y, width, height, PaintMode.Fill);
                }

                public void ClipEllipse(float x, float y, float width, float height)
                {
                    DrawEllipse(x, y, width, height, PaintMode.Clip);
                }

                /// <summary>
                /// Approximates the ellipse inscribed in the box at (x, y) with four 90° cubic
                /// curves, starting at the rightmost point. Angles are measured in output space,
                /// where y grows upward, so the curve passes the top before the left.
                /// </summary>
                public void DrawEllipse(float x, float y, float width, float height, PaintMode mode)
                {
                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;
                    }

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;

                    if (!_shapeStarted)
                    {
                        _semaphore.Select(_pathOperator);

                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    // Radii and centre in output coordinates: box (0, 0) of 100 × 60 with arena
                    // height 800 gives centre (50, 770) and radii 50 and 30.
                    float rw = width / 2;
                    float rh = height / 2;

                    float fcx = x + rw;
                    float fcy = y - rh;

                    float startAngle = 0;
                    float endAngle = 360;

                    float sweep;
                    float ss;
                    float se;

                    bool isMove = true;

                    while (startAngle < endAngle)
                    {
                        // A remainder under 90° would be one shorter curve; the full ellipse
                        // always takes exactly four 90° steps.
                        if ((endAngle - startAngle) < 90)
                        {
                            ss = startAngle;
                            se = endAngle;
                        }
                        else
                        {
                            ss = startAngle;
                            se = ss + 90;
                        }

                        ss = (float)(Math.PI * ss / 180.0);
                        se = (float)(Math.PI * se / 180.0);

                        float sinSs = (float)Math.Sin(ss);
                        float cosSs = (float)Math.Cos(ss);

                        float sinSe = (float)Math.Sin(se);
                        float cosSe = (float)Math.Cos(se);

                        // Handle factor 4/3 × (1 − cos(θ/2)) / sin(θ/2), about 0.5523 for θ = 90°.
                        sweep = 4 * (float)(1 - Math.Cos((se - ss) / 2)) / (float)Math.Sin((se - ss) / 2) / 3;

                        float fx0 = rw * cosSs + fcx;
                        float fy0 = rh * sinSs + fcy;

                        // Control points lie along the tangents at the start and end angles,
                        // scaled by the radii, so each curve stays close to the ellipse.
                        float fx1 = rw * (cosSs - (sweep * sinSs)) + fcx;
                        float fy1 = rh * (sinSs + (sweep * cosSs)) + fcy;

                        float fx2 = rw * (cosSe + (sweep * sinSe)) + fcx;
                        float fy2 = rh * (sinSe - (sweep * cosSe)) + fcy;

                        float fx3 = rw * cosSe + fcx;
                        float fy3 = rh * sinSe + fcy;

                        // Only the first curve needs a MoveTo; each later one starts where the
                        // previous one ended.
                        if (isMove)
                        {
                            isMove = false;
                            _pathOperator.MoveTo(fx0, fy0);
                        }

                        _pathOperator.CurveTo(fx1, fy1, fx2, fy2, fx3, fy3);

                        startAngle += 90;
                    }

                    _pathOperator.ClosePath();

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawArc
                public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
                }

                public void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
                }

                public void ClipArc(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawArc(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
                }

                /// <summary>
                /// Draws the part of the inscribed ellipse from startAngle to endAngle, in degrees,
                /// as curves of at most 90°. Stroke draws the open arc only. Fill and clip start at
                /// the centre, run a line to the arc's start, and close back to the centre. Equal
                /// angles draw nothing.
                /// </summary>
                public void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
                {
                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;
                    }

                    // An endAngle below startAngle is wrapped by whole turns: 300 to 30 becomes
                    // 300 to 390, a 90° arc. Only endAngle changes.
                    while (endAngle < startAngle)
                    {
                        endAngle += 360;
                    }

                    if (startAngle == endAngle)
                        return;

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;

                    if (!_shapeStarted)
                    {
                        _semaphore.Select(_pathOperator);

                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    float rw = width / 2;
                    float rh = height / 2;

                    float fcx = x + rw;
                    float fcy = y - rh;
                    // Fill and clip begin at the centre, so the closed path includes it.
                    if (mode != PaintMode.Stroke)
                        _pathOperator.MoveTo(fcx, fcy);

                    float ss, se;
                    bool isMove = true;

                    while (startAngle < endAngle)
                    {
                        // Example: 0 to 200 gives curves 0–90, 90–180 and 180–200.
                        if ((endAngle - startAngle) < 90)
                        {
                            ss = startAngle;
                            se = endAngle;
                        }
                        else
                        {
                            ss = startAngle;
                            se = ss + 90;
                        }

                        ss = (float)(Math.PI * ss / 180.0);
                        se = (float)(Math.PI * se / 180.0);

                        float sinSs = (float)Math.Sin(ss);
                        float cosSs = (float)Math.Cos(ss);

                        float sinSe = (float)Math.Sin(se);
                        float cosSe = (float)Math.Cos(se);

                        float sweep = 4 * (float)(1 - Math.Cos((se - ss) / 2)) / (float)Math.Sin((se - ss) / 2) / 3;

                        float fx0 = rw * cosSs + fcx;
                        float fy0 = rh * sinSs + fcy;

                        float fx1 = rw * (cosSs - (sweep * sinSs)) + fcx;
                        float fy1 = rh * (sinSs + (sweep * cosSs)) + fcy;

                        float fx2 = rw * (cosSe + (sweep * sinSe)) + fcx;
                        float fy2 = rh * (sinSe - (sweep * cosSe)) + fcy;

                        float fx3 = rw * cosSe + fcx;
                        float fy3 = rh * sinSe + fcy;

                        if (isMove)
                        {
                            isMove = false;

                            // Stroke moves to the arc's start; fill and clip connect the centre to
                            // it with a line.
                            if (mode == PaintMode.Stroke)
                            {
                                _pathOperator.MoveTo(fx0, fy0);
                            }
                            else
                            {
                                _pathOperator.LineTo(fx0, fy0);
                            }
                        }

                        _pathOperator.CurveTo(fx1, fy1, fx2, fy2, fx3, fy3);

                        startAngle += 90;
                    }

                    // Only fill and clip close the path; a stroked arc stays open.
                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                _pathOperator.ClosePath();

                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.ClosePath();
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawPie
                public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
                }

                public void FillPie(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
                }

                public void ClipPie(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawPie(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
                }

                /// <summary>
                /// Builds the same path in every mode: from the centre, a line to the arc's start,
                /// along the arc, and closed back to the centre. A stroked pie therefore shows both
                /// radii. Angle wrapping and splitting match DrawArc.
                /// </summary>
                public void DrawPie(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
                {
                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;
                    }

                    while (endAngle < startAngle)
                    {
                        endAngle += 360;
                    }

                    if (startAngle == endAngle)
                        return;

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;

                    if (!_shapeStarted)
                    {
                        _semaphore.Select(_pathOperator);

                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    float rw = width / 2;
                    float rh = height / 2;

                    float fcx = x + rw;
                    float fcy = y - rh;

                    _pathOperator.MoveTo(fcx, fcy);

                    float ss, se;
                    bool isMove = true;

                    while (startAngle < endAngle)
                    {
                        if ((endAngle - startAngle) < 90)
                        {
                            ss = startAngle;
                            se = endAngle;
                        }
                        else
                        {
                            ss = startAngle;
                            se = ss + 90;
                        }

                        ss = (float)(Math.PI * ss / 180.0);
                        se = (float)(Math.PI * se / 180.0);

                        float sinSs = (float)Math.Sin(ss);
                        float cosSs = (float)Math.Cos(ss);

                        float sinSe = (float)Math.Sin(se);
                        float cosSe = (float)Math.Cos(se);

                        float sweep = 4 * (float)(1 - Math.Cos((se - ss) / 2)) / (float)Math.Sin((se - ss) / 2) / 3;

                        float fx0 = rw * cosSs + fcx;
                        float fy0 = rh * sinSs + fcy;

                        float fx1 = rw * (cosSs - (sweep * sinSs)) + fcx;
                        float fy1 = rh * (sinSs + (sweep * cosSs)) + fcy;

                        float fx2 = rw * (cosSe + (sweep * sinSe)) + fcx;
                        float fy2 = rh * (sinSe - (sweep * cosSe)) + fcy;

                        float fx3 = rw * cosSe + fcx;
                        float fy3 = rh * sinSe + fcy;

                        if (isMove)
                        {
                            isMove = false;
                            // The first arc point is reached by a line from the centre, which
                            // forms the first radius.
                            _pathOperator.LineTo(fx0, fy0);
                        }

                        _pathOperator.CurveTo(fx1, fy1, fx2, fy2, fx3, fy3);

                        startAngle += 90;
                    }

                    // Closing draws the second radius from the arc's end back to the centre.
                    _pathOperator.ClosePath();

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawChord
                public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Stroke);
                }

                public void FillChord(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Fill);
                }

                public void ClipChord(float x, float y, float width, float height, float startAngle, float endAngle)
                {
                    DrawChord(x, y, width, height, startAngle, endAngle, PaintMode.Clip);
                }

                /// <summary>
                /// Arc closed by a straight line between its two ends, without passing through the
                /// centre. Angle wrapping and splitting match DrawArc.
                /// </summary>
                public void DrawChord(float x, float y, float width, float height, float startAngle, float endAngle, PaintMode mode)
                {
                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;
                    }

                    while (endAngle < startAngle)
                    {
                        endAngle += 360;
                    }

                    if (startAngle == endAngle)
                        return;

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;

                    if (!_shapeStarted)
                    {
                        _semaphore.Select(_pathOperator);

                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    float rw = width / 2;
                    float rh = height / 2;

                    float fcx = x + rw;
                    float fcy = y - rh;

                    float ss, se;
                    bool isMove = true;

                    while (startAngle < endAngle)
                    {
                        if ((endAngle - startAngle) < 90)
                        {
                            ss = startAngle;
                            se = endAngle;
                        }
                        else
                        {
                            ss = startAngle;
                            se = ss + 90;
                        }

                        ss = (float)(Math.PI * ss / 180.0);
                        se = (float)(Math.PI * se / 180.0);

                        float sinSs = (float)Math.Sin(ss);
                        float cosSs = (float)Math.Cos(ss);

                        float sinSe = (float)Math.Sin(se);
                        float cosSe = (float)Math.Cos(se);

                        float sweep = 4 * (float)(1 - Math.Cos((se - ss) / 2)) / (float)Math.Sin((se - ss) / 2) / 3;

                        float fx0 = rw * cosSs + fcx;
                        float fy0 = rh * sinSs + fcy;

                        float fx1 = rw * (cosSs - (sweep * sinSs)) + fcx;
                        float fy1 = rh * (sinSs + (sweep * cosSs)) + fcy;

                        float fx2 = rw * (cosSe + (sweep * sinSe)) + fcx;
                        float fy2 = rh * (sinSe - (sweep * cosSe)) + fcy;

                        float fx3 = rw * cosSe + fcx;
                        float fy3 = rh * sinSe + fcy;

                        if (isMove)
                        {
                            isMove = false;
                            _pathOperator.MoveTo(fx0, fy0);
                        }

                        _pathOperator.CurveTo(fx1, fy1, fx2, fy2, fx3, fy3);

                        startAngle += 90;
                    }

                    // Closing draws the chord from the arc's end back to its start.
                    _pathOperator.ClosePath();

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawCurve
                /// <summary>
                /// Draws an open smooth curve through all points, at least four, with one cubic
                /// segment between each pair of neighbours. Each control point is a point plus or
                /// minus tension × half the vector between its two neighbours. At the ends the
                /// endpoint stands in for the missing neighbour. Tension 0 gives straight segments.
                /// </summary>
                public void DrawCurve(PointF[] points, float tension)
                {
                    if (points == null || points.Length < 4)
                        return;

                    if (!_shapeStarted)
                    {
                        if (_penColor == Color.Transparent)
                            return;

                        _semaphore.Select(_pathOperator);
                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    float x1 = points[0].X + _offsetX;
                    float y1 = InvertY(points[0].Y) - _offsetY;

                    float x2 = points[1].X + _offsetX;
                    float y2 = InvertY(points[1].Y) - _offsetY;

                    float x3 = points[2].X + _offsetX;
                    float y3 = InvertY(points[2].Y) - _offsetY;

                    float px1, py1, px2, py2;
                    // First segment, from points[0] to points[1]; points[0] serves as its own
                    // outer neighbour.
                    px1 = x1 + tension * ((x2 - x1) / 2);
                    py1 = y1 + tension * ((y2 - y1) / 2);

                    px2 = x2 - tension * ((x3 - x1) / 2);
                    py2 = y2 - tension * ((y3 - y1) / 2);

                    _pathOperator.MoveTo(x1, y1);
                    _pathOperator.CurveTo(px1, py1, px2, py2, x2, y2);

                    // Middle segments run from points[i] to points[i + 1] for i = 1 up to length −
                    // 3. With four points the loop runs once, for p1 to p2.
                    int i = 1;
                    int j = points.Length;

                    while (i < j - 2)
                    {
                        x1 = points[i - 1].X + _offsetX;
                        y1 = InvertY(points[i - 1].Y) - _offsetY;

                        x2 = points[i].X + _offsetX;
                        y2 = InvertY(points[i].Y) - _offsetY;

                        x3 = points[i + 1].X + _offsetX;
                        y3 = InvertY(points[i + 1].Y) - _offsetY;

                        float x4 = points[i + 2].X + _offsetX;
                        float y4 = InvertY(points[i + 2].Y) - _offsetY;

                        px1 = x2 + tension * ((x3 - x1) / 2);
                        py1 = y2 + tension * ((y3 - y1) / 2);

                        px2 = x3 - tension * ((x4 - x2) / 2);
                        py2 = y3 - tension * ((y4 - y2) / 2);

                        _pathOperator.CurveTo(px1, py1, px2, py2, x3, y3);

                        i++;
                    }

                    // Last segment, from the second-to-last to the last point; the last point
                    // serves as its own outer neighbour.
                    x2 = points[j - 3].X + _offsetX;
                    y2 = InvertY(points[j - 3].Y) - _offsetY;

                    x3 = points[j - 2].X + _offsetX;
                    y3 = InvertY(points[j - 2].Y) - _offsetY;

                    float x5 = points[j - 1].X + _offsetX;
                    float y5 = InvertY(points[j - 1].Y) - _offsetY;

                    px1 = x3 + tension * ((x5 - x2) / 2);
                    py1 = y3 + tension * ((y5 - y2) / 2);

                    px2 = x5 - tension * ((x5 - x3) / 2);
                    py2 = y5 - tension * ((y5 - y3) / 2);

                    _pathOperator.CurveTo(px1, py1, px2, py2, x5, y5);

                    if (!_shapeStarted)
                    {
                        _pathOperator.Stroke = true;
                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawClosedCurve
                public void DrawClosedCurve(PointF[] points, float tension)
                {
                    DrawClosedCurve(points, tension, PaintMode.Stroke);
                }

                public void FillClosedCurve(PointF[] points, float tension)
                {
                    DrawClosedCurve(points, tension, PaintMode.Fill);
                }

                public void ClipClosedCurve(PointF[] points, float tension)
                {
                    DrawClosedCurve(points, tension, PaintMode.Clip);
                }

                /// <summary>
                /// Closed variant with one segment per point, including one from the last point
                /// back to the first; neighbour indices wrap around the array. Example with four
                /// points: segment i = 3 runs from p3 to p0, using p2 and p1 as outer neighbours.
                /// </summary>
                public void DrawClosedCurve(PointF[] points, float tension, PaintMode mode)
                {
                    if (points == null || points.Length < 4)
                        return;

                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;

                        _semaphore.Select(_pathOperator);

                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    float x0, y0, x1, y1, x2, y2, px1, py1, px2, py2;
                    int i = 0;
                    int j = points.Length;

                    while (i < j)
                    {
                        if (i == 0)
                        {
                            x0 = points[j - 1].X + _offsetX;
                            y0 = InvertY(points[j - 1].Y) - _offsetY;
                        }
                        else
                        {
                            x0 = points[i - 1].X + _offsetX;
                            y0 = InvertY(points[i - 1].Y) - _offsetY;
                        }

                        x1 = points[i].X + _offsetX;
                        y1 = InvertY(points[i].Y) - _offsetY;

                        int i1 = i + 1;
                        int i2 = i + 2;

                        // The look-ahead indices wrap. When i1 itself wraps to 0, i2 must become
                        // 1, not 0.
                        if (i2 >= j)
                            i2 = 0;

                        if (i1 >= j)
                        {
                            i1 = 0;
                            i2 = 1;
                        }

                        x2 = points[i1].X + _offsetX;
                        y2 = InvertY(points[i1].Y) - _offsetY;

                        float x3 = points[i2].X + _offsetX;
                        float y3 = InvertY(points[i2].Y) - _offsetY;

                        px1 = x1 + tension * ((x2 - x0) / 2);
                        py1 = y1 + tension * ((y2 - y0) / 2);
                        px2 = x2 - tension * ((x3 - x1) / 2);
                        py2 = y2 - tension * ((y3 - y1) / 2);

                        // Only the first segment starts with a MoveTo. The last one ends on
                        // points[0], so the figure returns to its start without a ClosePath.
                        if (i == 0)
                        {
                            _pathOperator.MoveTo(x1, y1);
                        }

                        _pathOperator.CurveTo(px1, py1, px2, py2, x2, y2);

                        i++;
                    }

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawBezier
                /// <summary>
                /// Strokes one cubic Bézier from (x1, y1) to (x4, y4), with the middle two points
                /// as controls. Inside a shape it appends a MoveTo and the curve.
                /// </summary>
                public void DrawBezier(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
                {
                    if (!_shapeStarted)
                    {
                        if (_penColor == Color.Transparent)
                            return;

                        _semaphore.Select(_pathOperator);
                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    float sx1 = x1;
                    float sy1 = y1;
                    float sx2 = x2;
                    float sy2 = y2;
                    float sx3 = x3;
                    float sy3 = y3;
                    float sx4 = x4;
                    float sy4 = y4;

                    sy1 = InvertY(sy1);
                    sy2 = InvertY(sy2);
                    sy3 = InvertY(sy3);
                    sy4 = InvertY(sy4);
                    sx1 += _offsetX;
                    sy1 -= _offsetY;
                    sx2 += _offsetX;
                    sy2 -= _offsetY;
                    sx3 += _offsetX;
                    sy3 -= _offsetY;
                    sx4 += _offsetX;
                    sy4 -= _offsetY;

                    _pathOperator.MoveTo(sx1, sy1);
                    _pathOperator.CurveTo(sx2, sy2, sx3, sy3, sx4, sy4);
                    
                    if (!_shapeStarted)
                    {
                        _pathOperator.Stroke = true;
                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region DrawBeziers
                public void DrawBeziers(PointF[] points)
                {
                    DrawBeziers(points, PaintMode.Stroke);
                }

                public void FillBeziers(PointF[] points)
                {
                    DrawBeziers(points, PaintMode.Fill);
                }

                public void ClipBeziers(PointF[] points)
                {
                    DrawBeziers(points, PaintMode.Clip);
                }

                /// <summary>
                /// Path of joined cubic curves: the first point, then each group of three points
                /// gives two controls and an end point, so 4, 7, 10 … points. Fill and clip paint
                /// without an explicit ClosePath.
                /// </summary>
                public void DrawBeziers(PointF[] points, PaintMode mode)
                {
                    if (points == null || points.Length < 4)
                        return;

                    if (!_shapeStarted)
                    {
                        if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                            return;

                        if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                            return;

                        _semaphore.Select(_pathOperator);

                        if (mode == PaintMode.Fill)
                        {
                            UpdateFillSettings(Target.Path);
                        }

                        UpdateStrokeSettings(Target.Path);
                        UpdateLineSettings();
                    }

                    float sx = points[0].X;
                    float sy = points[0].Y;
                    sy = InvertY(sy);
                    sx += _offsetX;
                    sy -= _offsetY;

                    _pathOperator.MoveTo(sx, sy);

                    float sx1, sy1, sx2, sy2, sx3, sy3;
                    int j = 1;
                    int k = points.Length;

                    while (j < k)
                    {
                        sx1 = points[j].X;
                        sy1 = points[j].Y;
                        sx2 = points[j + 1].X;
                        sy2 = points[j + 1].Y;
                        sx3 = points[j + 2].X;
                        sy3 = points[j + 2].Y;

                        sy1 = InvertY(sy1);
                        sy2 = InvertY(sy2);
                        sy3 = InvertY(sy3);
                        sx1 += _offsetX;
                        sy1 -= _offsetY;
                        sx2 += _offsetX;
                        sy2 -= _offsetY;
                        sx3 += _offsetX;
                        sy3 -= _offsetY;

                        // j moves to the first index of the next group before the current curve is
                        // written.
                        j = j + 3;

                        _pathOperator.CurveTo(sx1, sy1, sx2, sy2, sx3, sy3);
                    }

                    if (!_shapeStarted)
                    {
                        switch (mode)
                        {
                            case PaintMode.Fill:
                                if (_strokeColor != Color.Transparent)
                                {
                                    _pathOperator.Stroke = true;
                                }

                                if (_fillColor != Color.Transparent)
                                {
                                    _pathOperator.Fill = true;
                                }

                                if (_brushPattern != null)
                                {
                                    _pathOperator.Fill = true;
                                }
                                break;
                            case PaintMode.Stroke:
                                _pathOperator.Stroke = true;
                                break;
                            case PaintMode.Clip:
                                _pathOperator.Clip = true;
                                break;
                            default:
                                break;
                        }

                        _pathOperator.OutPath();
                        _semaphore.Select(null);
                        _textOperator.ForseApplyMatrix();
                    }
                }
            #endregion

            #region Sets path
                /// <summary>
                /// Opens a compound path that EndShape paints once. It runs the same colour checks
                /// and settings output as the single drawing methods. If a shape is already open
                /// the call does nothing; if the checks fail no shape opens and the path calls that
                /// follow are ignored.
                /// </summary>
                public void StartShape(PaintMode mode)
                {
                    if (_shapeStarted)
                        return;

                    if (mode == PaintMode.Stroke && _penColor == Color.Transparent)
                        return;

                    if (mode == PaintMode.Fill && _brushPattern == null && _penColor == Color.Transparent && _brushColor == Color.Transparent)
                        return;

                    _shapeStarted = true;
                    _shapePaintMode = mode;

                    _semaphore.Select(_pathOperator);

                    if (mode == PaintMode.Fill)
                    {
                        UpdateFillSettings(Target.Path);
                    }

                    UpdateStrokeSettings(Target.Path);
                    UpdateLineSettings();
                }

                /// <summary>
                /// Path-building calls convert caller points like the drawing methods do, and do
                /// nothing unless a shape is open.
                /// </summary>
                public void MoveTo(float x, float y)
                {
                    if (!_shapeStarted)
                        return;

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;
                    _pathOperator.MoveTo(x, y);
                }

                public void LineTo(float x, float y)
                {
                    if (!_shapeStarted)
                        return;

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;
                    _pathOperator.LineTo(x, y);
                }

                public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
                {
                    if (!_shapeStarted)
                        return;

                    y1 = InvertY(y1);
                    y2 = InvertY(y2);
                    y3 = InvertY(y3);
                    x1 += _offsetX;
                    y1 -= _offsetY;
                    x2 += _offsetX;
                    y2 -= _offsetY;
                    x3 += _offsetX;
                    y3 -= _offsetY;
                    _pathOperator.CurveTo(x1, y1, x2, y2, x3, y3);
                }

                public void ClosePath()
                {
                    if (!_shapeStarted)
                        return;

                    _pathOperator.ClosePath();
                }

                /// <summary>
                /// Paints the open path in the mode given to StartShape, using the same
                /// stroke-and-fill rules as the single drawing methods. It then releases the
                /// operator and clears the open flag. Does nothing when no shape is open.
                /// </summary>
                public void EndShape()
                {
                    if (!_shapeStarted)
                        return;

                    switch (_shapePaintMode)
                    {
                        case PaintMode.Fill:
                            if(_strokeColor != Color.Transparent)
                            {
                                _pathOperator.Stroke = true;
                            }

                            if(_fillColor != Color.Transparent)
                            {
                                _pathOperator.Fill = true;
                            }

                            if(_brushPattern != null)
                            {
                                _pathOperator.Fill = true;
                            }
                        break;
                    case PaintMode.Stroke:
                        _pathOperator.Stroke = true;
                        break;
                    case PaintMode.Clip:
                        _pathOperator.Clip = true;
                        break;
                    default:
                        break;
                    }

                    _pathOperator.OutPath();
                    _semaphore.Select(null);
                    _textOperator.ForseApplyMatrix();// Renew coordinates if has been changed
                    _shapeStarted = false;
                }
            #endregion

            #region DrawImage
                /// <summary>
                /// Without a compressor argument, images are compressed with
                /// FlateRGBImageCompressor; an int quality selects JPEGImageCompressor with that
                /// quality instead.
                /// </summary>
                public void DrawImage(System.Drawing.Image image, float x, float y, float width, float height)
                {
                    FlateRGBImageCompressor c = new FlateRGBImageCompressor();
                    DrawImage(image, c, x, y, width, height, Color.Transparent, null);
                }

                public void DrawImage(System.Drawing.Image image, int quality, float x, float y, float width, float height)
                {
                    JPEGImageCompressor c = new JPEGImageCompressor(quality);
                    DrawImage(image, c, x, y, width, height, Color.Transparent, null);
                }

                public void DrawImage(System.Drawing.Image image, ImageCompressor compressor, float x, float y, float width, float height)
                {
                    DrawImage(image, compressor, x, y, width, height, Color.Transparent, null);
                }

                /// <summary>
                /// A transparentColor other than Color.Transparent marks that colour as see-through
                /// in the image.
                /// </summary>
                public void DrawImage(System.Drawing.Image image, float x, float y, float width, float height, Color transparentColor)
                {
                    FlateRGBImageCompressor c = new FlateRGBImageCompressor();
                    DrawImage(image, c, x, y, width, height, transparentColor, null);
                }

                public void DrawImage(System.Drawing.Image image, int quality, float x, float y, float width, float height, Color transparentColor)
                {
                    JPEGImageCompressor c = new JPEGImageCompressor(quality);
                    DrawImage(image, c, x, y, width, height, transparentColor, null);
                }

                public void DrawImage(System.Drawing.Image image, ImageCompressor compressor, float x, float y, float width, float height, Color transparentColor)
                {
                    DrawImage(image, compressor, x, y, width, height, transparentColor, null);
                }

                /// <summary>
                /// These forms take a mask image instead of a key colour. In the full overload a
                /// mask takes precedence when both are given.
                /// </summary>
                public void DrawImage(System.Drawing.Image image, float x, float y, float width, float height, System.Drawing.Image transparencyMask)
                {
                    FlateRGBImageCompressor c = new FlateRGBImageCompressor();
                    DrawImage(image, c, x, y, width, height, Color.Transparent, transparencyMask);
                }

                public void DrawImage(System.Drawing.Image image, int quality, float x, float y, float width, float height, System.Drawing.Image transparencyMask)
                {
                    JPEGImageCompressor c = new JPEGImageCompressor(quality);
                    DrawImage(image, c, x, y, width, height, Color.Transparent, transparencyMask);
                }

                public void DrawImage(System.Drawing.Image image, ImageCompressor compressor, float x, float y, float width, float height, System.Drawing.Image transparencyMask)
                {
                    DrawImage(image, compressor, x, y, width, height, Color.Transparent, transparencyMask);
                }

                /// <summary>
                /// Gets the image resource from the arena, applies the mask or key colour, then
                /// writes the image inside its own save/restore so its placement does not affect
                /// later output. (x, y) is the top-left corner in caller coordinates; the
                /// lower-left corner goes to output y − height. A null image, a null compressor, or
                /// no resource from the arena draws nothing.
                /// </summary>
                public void DrawImage(System.Drawing.Image image, ImageCompressor compressor, float x, float y, float width, float height, Color transparentColor, System.Drawing.Image transparencyMask)
                {
                    if (image == null)
                        return;

                    if (compressor == null)
                        return;

                    _image = _arena.Image(image, compressor, true);

                    if (_image == null)
                        return;

                    if (transparencyMask != null)
                    {
                        _image.Transparent = true;
                        // The mask becomes its own resource through FlateBWImageCompressor and is
                        // linked to the image as its mask.
                        Image mask = _arena.Image(transparencyMask, new FlateBWImageCompressor(127), true);

                        if (mask != null)
                        {
                            _image.Mask = mask;
                            mask.IsMask = true;
                        }
                    }
                    else if (transparentColor != Color.Transparent)
                    {
                        _image.Transparent = true;
                        _image.TransparentColor = transparentColor;
                    }

                    y = InvertY(y);
                    x += _offsetX;
                    y -= _offsetY;
                     
                    _semaphore.Select(_stateOperator);
                    _stateOperator.Save();
                    _semaphore.Select(_imageOperator);

                    // Sizes below half a unit are raised to 0.5, so a zero-sized image still gets
                    // a drawable area.
                    if (width < .5) width = .5f;
                    if (height < .5) height = .5f;

                    _imageOperator.Position(x, y - height);
                    _imageOperator.Size(width, height);
                    _imageOperator.OutImage(_image);

                    // Only the output state is restored here. No arena snapshot was pushed, so
                    // State is not reapplied.
                    _semaphore.Select(_stateOperator);
                    _stateOperator.Restore();
                    _semaphore.Select(null);
                    _textOperator.ForseApplyMatrix();
                }
            #endregion

            #region DrawMetafile
                /// <summary>
                /// Reads the whole file into memory and plays it like the buffer overload. The file
                /// stream is closed after playback.
                /// </summary>
                public void DrawMetafile(String fileName, float x, float y, float scale)
                {
                    DrawMetafile(fileName, x, y, scale, null, false);
                }

                public void DrawMetafile(String fileName, float x, float y, float scale, IFontMapper fontMapper,bool ignoreDeltas)
                {
                    FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, (int)stream.Length);
                    DrawMetafile(buffer, x, y, scale, fontMapper, ignoreDeltas);
                    stream.Close();
                }

                public void DrawMetafile(System.IO.Stream stream, float x, float y, float scale)
                {
                    DrawMetafile(stream, x, y, scale, null, false);
                }

                /// <summary>
                /// Reads stream.Length bytes, starting at the stream's current position, into a
                /// buffer and plays it. A null stream draws nothing.
                /// </summary>
                public void DrawMetafile(System.IO.Stream stream, float x, float y, float scale, IFontMapper fontMapper, bool ignoreDeltas)
                {
                    if (stream != null)
                    {
                        byte[] buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, (int)stream.Length);
                        DrawMetafile(buffer, x, y, scale, fontMapper, ignoreDeltas);
                    }
                }

                public void DrawMetafile(byte[] buffer, float x, float y, float scale)
                {
                    DrawMetafile(buffer, x, y, scale, null, false);
                }

                /// <summary>
                /// Plays metafile data from memory. The Metafile reader calls back through a
                /// WMFCallback bound to this Graphics, so all its drawing goes through the methods
                /// above. x, y and scale place the picture, fontMapper may be null, and
                /// ignoreDeltas is passed through unchanged.
                /// </summary>
                public void DrawMetafile(byte[] buffer, float x, float y, float scale, IFontMapper fontMapper, bool ignoreDeltas)
                {
                    InputStream inputStream = new InputStream();
                    inputStream.Buffer = buffer;
                    inputStream.Position = 0;

                    WMFCallback WMFcallback = new WMFCallback();
                    WMFcallback.Graphics = this;

                    Metafile metafile = new Metafile();
                    metafile.Stream = inputStream;
                    metafile.Callback = WMFcallback;
                    metafile.FontMapper = fontMapper;
                    metafile.X = x;
                    metafile.Y = y;
                    metafile.Scale = scale;
                    metafile.IgnoreDeltas = ignoreDeltas;
                    metafile.Playback();
                }
         #endregion

            #region DrawTemplate
                        /// <summary>
                        /// Registers the template with the arena, then draws it with its lower-left
                        /// corner at output y − template.Height, so (x, y) is its top-left corner
                        /// in caller coordinates. Like DrawImage, the output is wrapped in a state
                        /// save and restore, and a null template is ignored.
                        /// </summary>
                        public void DrawTemplate(float x, float y, Template template)
                        {
                            if (template == null)
                                return;

                            _arena.RegisterTemplate(template);

                            y = InvertY(y);
                            x += _offsetX;
                            y -= _offsetY;

                            _semaphore.Select(_stateOperator);
                            _stateOperator.Save();
                            _semaphore.Select(_templateOperator);

                            _templateOperator.Position(x, y - template.Height);
                            _templateOperator.OutTemplate(template);

                            _semaphore.Select(_stateOperator);
                            _stateOperator.Restore();
                            _semaphore.Select(null);
                            _textOperator.ForseApplyMatrix();
                        }
            #endregion
        #endregion
    }
}
