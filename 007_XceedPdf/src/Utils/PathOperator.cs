/*
 * Emits PDF content-stream operators for vector paths: fill and stroke colours, line style, path
 * segments and the final painting operator. It relies on _active, _stream and _empty from the
 * Operator base: each method writes only while _active is set and then marks _empty false, so an
 * inactive operator drops calls silently. The caller sets Fill, Stroke, Clip and Alternate before
 * OutPath, which turns them into the painting operator and resets them.
 */
namespace Xceed.Pdf.Utils
{
  public class PathOperator : Operator
  {
    // Fields
    private bool _fill;
    private bool _stroke;
    private bool _clip;
    private bool _alternate;

    // Constructors
    public PathOperator()
    {
      _fill = false;
      _stroke = false;
      _clip = false;
      _alternate = false;
    }

    // Properties
    public bool Alternate
    {
      get { return _alternate; }
      set { _alternate = value; }
    }

    public bool Fill
    {
      get { return _fill; }
      set { _fill = value; }
    }

    public bool Stroke
    {
      get { return _stroke; }
      set { _stroke = value; }
    }

    public bool Clip
    {
      get { return _clip; }
      set { _clip = value; }
    }

    //methods
    public void FillPattern(Pattern pattern)
    {
      // A null pattern writes nothing and leaves _empty unchanged.
      if (pattern == null) return;

      if (_active)
      {
        // Sets the fill colour space to Pattern, then selects the pattern by its resource name
        // with scn and ends the line.
        _stream.Write("/Pattern cs ");
        _stream.Write("/");
        _stream.Write(pattern.ResourceName());
        _stream.Write(" scn ");
        _stream.Write((byte)'\n');

        _empty = false;
      }
    }

    public void FillColor(float red, float green, float blue)
    {
      if (_active)
      {
        // Components are not scaled or clamped here; rg expects each in 0 to 1, so red is 1 0 0
        // rg.
        _stream.Write(red);
        _stream.Write(" ");
        _stream.Write(green);
        _stream.Write(" ");
        _stream.Write(blue);
        _stream.Write(" rg ");

        _empty = false;
      }
    }

    public void StrokeColor(float red, float green, float blue)
    {
      if (_active)
      {
        _stream.Write(red);
        _stream.Write(" ");
        _stream.Write(green);
        _stream.Write(" ");
        _stream.Write(blue);
        _stream.Write(" RG ");

        _empty = false;
      }
    }

    public void LineWidth(float value)
    {
      if (_active)
      {
        _stream.Write(value);
        _stream.Write(" w ");

        _empty = false;
      }
    }

    public void LineCap(int value)
    {
      if (_active)
      {
        // The cap code is written unchecked; PDF defines 0, 1 and 2 for caps and joins alike.
        _stream.Write(value);
        _stream.Write(" J ");

        _empty = false;
      }
    }

    public void LineMiterLimit(float value)
    {
      if (_active)
      {
        _stream.Write(value);
        _stream.Write(" M ");

        _empty = false;
      }
    }

    public void LineJoin(int value)
    {
      if (_active)
      {
        _stream.Write(value);
        _stream.Write(" j ");

        _empty = false;
      }
    }

    public void LinePattern(Defs.PenStyle style)
    {
      if (_active)
      {
        // A null style writes an empty dash array with phase 0, which PDF treats as a solid line.
        // Otherwise the Pattern entries are written space-separated inside the brackets, followed
        // by Phase.
        _stream.Write("[");

        if (style != null)
        {
          for (int i = 0, n = style.Pattern.Length; i < n; i++)
          {
            _stream.Write(style.Pattern[i]);

            if (i < n - 1)
              _stream.Write(" ");
          }
        }

        _stream.Write("] ");
        _stream.Write(style != null ? style.Phase : 0);
        _stream.Write(" d ");

        _empty = false;
      }
    }

    public void MoveTo(float x, float y)
    {
      if (_active)
      {
        // m starts a new subpath at (x, y); l and c then extend it from the current point.
        _stream.Write(x);
        _stream.Write(" ");
        _stream.Write(y);
        _stream.Write(" m ");

        _empty = false;
      }
    }

    public void LineTo(float x, float y)
    {
      if (_active)
      {
        _stream.Write(x);
        _stream.Write(" ");
        _stream.Write(y);
        _stream.Write(" l ");

        _empty = false;
      }
    }

    public void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
    {
      if (_active)
      {
        _stream.Write(x1);
        _stream.Write(" ");
        _stream.Write(y1);
        _stream.Write(" ");
        _stream.Write(x2);
        _stream.Write(" ");
        _stream.Write(y2);
        _stream.Write(" ");
        _stream.Write(x3);
        _stream.Write(" ");
        _stream.Write(y3);
        _stream.Write(" c ");

        _empty = false;
      }
    }

    public void ClosePath()
    {
      if (_active)
      {
        // h closes the current subpath with a straight line back to its start.
        _stream.Write("h ");

        _empty = false;
      }
    }

    public void OutPath()
    {
      if (_active)
      {
        // Alternate selects the even-odd rule (W*, f*, B*); otherwise the nonzero winding rule
        // applies. Stroking has no rule, so S is the same in both branches.
        if (_alternate)
        {
          // The clip operator goes before the painting operator. With neither fill nor stroke, n
          // ends the path so that only the clip takes effect. For example, Clip plus Fill with
          // Alternate writes "W* f* ".
          if (_clip)
            _stream.Write("W* ");

          if (_fill && _stroke)
            _stream.Write("B* ");

          if (!_fill && !_stroke)
            _stream.Write("n ");

          if (_fill && !_stroke)
            _stream.Write("f* ");

          if (!_fill && _stroke)
            _stream.Write("S ");
        }
        else
        {
          if (_clip)
            _stream.Write("W ");

          if (_fill && _stroke)
            _stream.Write("B ");

          if (!_fill && !_stroke)
            _stream.Write("n ");

          if (_fill && !_stroke)
            _stream.Write("f ");

          if (!_fill && _stroke)
            _stream.Write("S ");
        }

        _stream.Write((byte)'\n');

        // Resetting the flags means each path must set them again before its own OutPath.
        _fill = false;
        _stroke = false;
        _clip = false;
        _alternate = false;

        _empty = false;
      }
    }
  }
}
