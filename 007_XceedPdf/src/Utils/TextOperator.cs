/*
 * Writes PDF text-object content. Open and Close bracket the output in BT and ET. The setter
 * methods only record font, fill, spacing, matrix and position changes and raise apply flags;
 * OutText turns the pending changes into operators right before a string is shown. A changed
 * matrix is written as a full Tm; otherwise the move from the last shown position is written as a
 * relative Td. Bold and italic missing from xStyle are imitated through the matrix, by widening
 * and by skewing the glyphs.
 */
using System;
using System.Drawing;

namespace Xceed.Pdf.Utils {
  public class TextOperator : Operator {
    
    // properties
    private Font _font;
    private string _fontName;
    private float _fontSize;
    private bool _bold;
    private bool _italic;
    private bool _underline;
    /// <summary>
    /// -1 means no font is recorded. Compared with the font's ReferenceIndex to decide when Tf must
    /// be written again.
    /// </summary>
    private int _referenceIndex;
    private Matrix _matrix;

    /// <summary>
    /// Position last written to the stream, used as the origin of the next relative Td.
    /// </summary>
    private float _oldXPos;
    private float _oldYPos;
    private float _fillRed;
    private float _fillGreen;
    private float _fillBlue;
    private Pattern _fillPattern;
    private float _charSpacing;

    // control variables
    private bool _applyFont;
    /// <summary>
    /// Pending flags. The setters raise them and OutText clears each one once its operator is
    /// written.
    /// </summary>
    private bool _applyMatrix;
    private bool _applyFillColor;
    private bool _applyFillPattern;
    private bool _applyCharSpacing;

    public TextOperator() {
      // properties
      _font = null;
      _fontName = null;
      _fontSize = 0.0f;
      _bold = false;
      _italic = false;
      _underline = false;
      _referenceIndex = -1;
      _matrix = new Matrix(1, 0, 0, 1, 0, 0);
      _oldXPos = 0;
      _oldYPos = 0;
      _fillRed = 0;
      _fillGreen = 0;
      _fillBlue = 0;
      _fillPattern = null;
      _charSpacing = 0.0f;

      // control variables
      _applyFont = false;
      _applyMatrix = false;
      _applyFillColor = false;
      _applyFillPattern = false;
      _applyCharSpacing = false;
    }

    // output methods
    public Matrix Matrix {
      get { return _matrix; }
    }

    /// <summary>
    /// Compares the incoming font with the cached name, size, ReferenceIndex and style, and sets
    /// _applyFont on any difference, so an unchanged font does not repeat Tf.
    /// </summary>
    public void Font(Font font, FontStyle xStyle) {
      if (font != null) {
        if (_fontName == null || 
            _fontName.Equals(font.Name) == false) {
          _fontName = font.Name;
          _applyFont = true;
        }
        if (_fontSize != font.Size) {
          _fontSize = font.Size;
          _applyFont = true;
        }
        if (_referenceIndex != font.ReferenceIndex) {
          _referenceIndex = font.ReferenceIndex;
          _applyFont = true;
        }

        FontStyle fStyle;
        fStyle = font.Style;
        bool fBold = (fStyle & FontStyle.Bold) == FontStyle.Bold;
        bool fItalic = (fStyle & FontStyle.Italic) == FontStyle.Italic;
        bool fUnderline = (fStyle & FontStyle.Underline) == FontStyle.Underline;
        bool xBold = (xStyle & FontStyle.Bold) == FontStyle.Bold;
        bool xItalic = (xStyle & FontStyle.Italic) == FontStyle.Italic;

        if (_bold != fBold) {
          _bold = fBold;
          _applyFont = true;
        }
        // When the font asks for bold but xStyle has no Bold, the glyphs are widened by setting
        // the matrix XScale to 1.15. The next two checks restore 1 when xStyle has Bold or the
        // font is not bold.
        if ((_bold == true) && 
          (xBold == false) && 
          _matrix.XScale == 1) {
          _matrix.XScale = (float)1.15;
          _applyMatrix = true;
        }
        if ((_bold == true) &&
          (xBold == true) &&
          _matrix.XScale != 1) {
          _matrix.XScale = 1;
          _applyMatrix = true;
        }
        if ((_bold == false) &&
          (_matrix.XScale != 1)) {
          _matrix.XScale = 1;
          _applyMatrix = true;
        }
        if (_italic != fItalic) {
          _italic = fItalic;
          _applyFont = true;
        }
        // Same scheme for italic, using a 0.35 skew in the matrix's third component.
        if ((_italic == true) && 
          (xItalic == false) && 
          _matrix.Skew == 0) {
          _matrix.Skew = (float)0.35;
          _applyMatrix = true;
        }
        if ((_italic == true) &&
          (xItalic == true) &&
          _matrix.Skew != 0) {
          _matrix.Skew = 0;
          _applyMatrix = true;
        }
        if ((_italic == false) &&
          (_matrix.Skew != 0)) {
          _matrix.Skew = 0;
          _applyMatrix = true;
        }
        if (_underline != fUnderline) {
          _underline = fUnderline;
          _applyFont = true;
        }
      } else {
        // A null font clears the cache, so the next non-null font sets _applyFont again.
        _fontName = null;
        _fontSize = 0.0f;
        _bold = false;
        _italic = false;
        _underline = false;
        _referenceIndex = -1;
      }
      _font = font;
    }

    public void FillPattern(Pattern value) {
      // Pattern and RGB fill exclude each other; whichever was set last is the one written.
      if (value == null)
        return;

      _fillPattern = value;
      _applyFillPattern = true;
      _applyFillColor = false;
    }

    public void FillColor(float red, float green, float blue) {
      _fillRed = red;
      _fillGreen = green;
      _fillBlue = blue;
      _applyFillColor = true;
      _applyFillPattern = false;
    }

    public void CharSpacing(float value) {
      _charSpacing = value;
      _applyCharSpacing = true;
    }

    public void Position(float x, float y) {
      // Rounds to three decimals. Convert.ToInt32 rounds half to even, so 12.3456 becomes 12346
      // and then 12.346.
      int xNum = Convert.ToInt32(x * 1000);
      int yNum = Convert.ToInt32(y * 1000);
      _matrix.XPos = (float)xNum / 1000;
      _matrix.YPos = (float)yNum / 1000;
    }
    
    public void OutText(char[] text) {
      OutText(text, text.Length);
    }
    
    public void OutText(char[] text, int count) {
      if (_active == false || _font == null)
        return;

      int size = text.Length;
      if (size > count) {
        size = count;
      }
      if (size <= 0) {
        return;
      }

      // A lone char with code 32 or below writes nothing, not even the pending state.
      if (size == 1 && text[0] <= 32) {
        return;
      }
      
      // Pending state is written in this order before the string: the fill pattern as /Pattern cs
      // plus scn, RGB as rg, and spacing as Tc.
      if (_applyFillPattern == true) {
        _stream.Write("/Pattern cs ");
        _stream.Write("/");
        _stream.Write(_fillPattern.ResourceName());
        _stream.Write(" scn ");
        _applyFillPattern = false;
      }
      if (_applyFillColor == true) {
        _stream.Write(_fillRed);
        _stream.Write(" ");
        _stream.Write(_fillGreen);
        _stream.Write(" ");
        _stream.Write(_fillBlue);
        _stream.Write(" rg ");
        _applyFillColor = false;
      }
      if (_applyCharSpacing == true) {
        _stream.Write(_charSpacing);
        _stream.Write(" Tc ");
        _applyCharSpacing = false;
      }
      
      if (_applyMatrix == true) {
        // Tm sets all six text matrix entries, in the order XScale, Rotate, Skew, YScale, XPos,
        // YPos.
        _stream.Write(_matrix.XScale);
        _stream.Write(" ");
        _stream.Write(_matrix.Rotate);
        _stream.Write(" ");
        _stream.Write(_matrix.Skew);
        _stream.Write(" ");
        _stream.Write(_matrix.YScale);
        _stream.Write(" ");
        _stream.Write(_matrix.XPos);
        _stream.Write(" ");
        _stream.Write(_matrix.YPos);
        _stream.Write(" Tm ");
        _applyMatrix = false;
      } else {
        Single xPos;
        Single yPos;

        // Td offsets are in text space, which the current matrix scales and skews. The delta since
        // the last position is therefore divided by the scales and corrected for skew. Example:
        // moving from (100, 700) to (150, 700) with XScale 1.15 and Skew 0 gives 43.478 0 Td.
        xPos = _matrix.XPos - _oldXPos;
        yPos = _matrix.YPos - _oldYPos;
        if (_matrix.XScale != 0) {
          xPos = xPos / _matrix.XScale;
        }
        if (_matrix.YScale != 0) {
          yPos = yPos / _matrix.YScale;
        }
        xPos = xPos - yPos * _matrix.Skew;
        int x = Convert.ToInt32(xPos * 1000);
        int y = Convert.ToInt32(yPos * 1000);
        xPos = (Single)x / 1000;
        yPos = (Single)y / 1000;

        _stream.Write(xPos);
        _stream.Write(" ");
        _stream.Write(yPos);
        _stream.Write(" Td ");
      }
      _oldXPos = _matrix.XPos;
      _oldYPos = _matrix.YPos;

      bool tjOpened = false;
      for (int i = 0; i < size; i++) {
        char ch = text[i];
        // Any char above 255 sets the font's Embeded flag.
        if (ch > 255) {
          _font.Embeded = true;
        }
        
        int charCode = _font.CharCode(ch);
        // Checked on every char. Tf cannot appear inside a string, so an open string is closed
        // with Tj before the font is switched.
        if (_applyFont == true || _referenceIndex != _font.ReferenceIndex) {  
          _applyFont = false;
          _referenceIndex = _font.ReferenceIndex;

          if (tjOpened == true) {
            _stream.Write(") Tj ");
            tjOpened = false;
          }
          _stream.Write("/");
          _stream.Write(_font.ResourceName());
          _stream.Write(" ");
          _stream.Write(_fontSize);
          _stream.Write(" Tf ");
        }
        
        if (tjOpened == false) {
          _stream.Write("(");
          tjOpened = true;
        }

        // ok, perform actual output
        if (_font.Symbolic == true) {
          _stream.Write("\\" + Misc.Converter.ToOctal(charCode));
        } else {
          if (charCode == '\\' || charCode == '(' || charCode == ')') {
            _stream.Write("\\");
          }
          _stream.Write((Char)charCode);
        }
      }
      if (tjOpened == true) {
        _stream.Write(") Tj ");
        tjOpened = false;
      }
      _empty = false;
    }
    
    public override void Open() {
      // Writes BT only when not active, so repeated calls emit one BT. Newline bytes (10) surround
      // the operator; Close does the same for ET.
      if (_active == false) {
        _stream.Write((byte)10);
        _stream.Write("BT");
        _stream.Write((byte)10);
        _active = true;
      }
    }

    public override void Close() {
      if (_active == true) {
        _stream.Write((byte)10);
        _stream.Write("ET");        
        _stream.Write((byte)10);
        _active = false;
      }
    }
    
    public void ForceApplyFont() {
      // Makes the next OutText write Tf even when the font has not changed.
      _applyFont = true;
    }

    public void ForseApplyMatrix() {
      // Makes the next OutText write a full Tm instead of a relative Td.
      _applyMatrix = true;
    }
  }
}
