/*
 * Base of the layout elements, holding the site, style, fill and stroke flags, and rotation
 * settings shared by subclasses. Draw, Measure and DropLayout do nothing here, and Location
 * reports a zero-size box that carries only the rotation. Block overrides DropLayout and Location.
 */
using System.Drawing;

namespace Xceed.Pdf.Layout
{
  public class Element
  {
    protected ISite _site;
    protected Style _style;
    protected bool _fill;
    protected bool _stroke;
    protected float _rotationAngle;
    protected RotationBase _rotationBase;

    public Element()
    {
      _site = null;
      _style = null;
      _fill = false;
      _stroke = false;
      _rotationAngle = 0.0F;
      // By default an element has no rotation and is turned around its centre.
      _rotationBase = RotationBase.Center;
    }

    public ISite Site
    {
      get { return _site; }
      set { _site = value; }
    }

    public Style Style
    {
      get { return _style; }
      set { _style = value; }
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

    public float RotationAngle
    {
      get { return _rotationAngle; }
      set { _rotationAngle = value; }
    }

    public RotationBase RotationBase
    {
      get { return _rotationBase; }
      set { _rotationBase = value; }
    }

    public virtual Location Location
    {
      get { return new Location( 0, 0, 0, 0, _rotationAngle, _rotationBase ); }
    }

    public virtual void Draw( Graphics graphics )
    {
    }

    public virtual void Measure( Graphics graphics )
    {
    }

    public virtual void DropLayout()
    {
    }
  }
}
