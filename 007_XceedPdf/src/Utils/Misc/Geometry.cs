/*
 * Static helpers for 2D transforms. Angles in degrees become cosine/sine or tangent factors,
 * Rotate applies a cosine/sine factor to a point, and Angle recovers the direction from one point
 * to another in degrees.
 */
using System;

namespace Xceed.Pdf.Utils.Misc
{
  public class Geometry
  {
    /// <summary>
    /// The angle is brought into [0, 360) before it is converted to radians. For example, 450
    /// becomes 90, which gives the factor (0, 1).
    /// </summary>
    public static System.Drawing.PointF RotationFactor(float angle)
    {
      while (angle > 0) angle -= 360;
      while (angle < 0) angle += 360;

      angle = (float)(angle * Math.PI / 180.0);

      float x = (float)Math.Cos(angle);
      float y = (float)Math.Sin(angle);

      return new System.Drawing.PointF(x, y);
    }

    /// <summary>
    /// Each angle is normalized as in RotationFactor and turned into its tangent, so 45 degrees
    /// gives 1.
    /// </summary>
    public static System.Drawing.PointF SkewFactor(float angleAlpha, float angleBeta)
    {
      while (angleAlpha > 0) angleAlpha -= 360;
      while (angleAlpha < 0) angleAlpha += 360;

      angleAlpha = (float)(angleAlpha * Math.PI / 180.0);

      while (angleBeta > 0) angleBeta -= 360;
      while (angleBeta < 0) angleBeta += 360;

      angleBeta = (float)(angleBeta * Math.PI / 180.0);

      float x = (float)Math.Tan(angleAlpha);
      float y = (float)Math.Tan(angleBeta);

      return new System.Drawing.PointF(x, y);
    }

    /// <summary>
    /// Applies the rotation matrix with rf holding (cos, sin). Rotating (1, 0) by a 90-degree
    /// factor gives about (0, 1).
    /// </summary>
    public static System.Drawing.PointF Rotate(float x, float y, System.Drawing.PointF rf)
    {
      float xx = x * rf.X - y * rf.Y;
      float yy = x * rf.Y + y * rf.X;

      return new System.Drawing.PointF(xx, yy);
    }

    public static System.Drawing.PointF Rotate(System.Drawing.PointF pt, System.Drawing.PointF rf)
    {
      return Geometry.Rotate(pt.X, pt.Y, rf);
    }

    /// <summary>
    /// Returns the counter-clockwise angle from the x axis in [0, 360), except that straight down
    /// gives -90. For example, from (0,0) to (-1,-1) Atan gives 45 degrees, the third-quadrant
    /// branch adds 180, and the result is 225. Coincident points yield NaN.
    /// </summary>
    public static float Angle(float x1, float y1, float x2, float y2)
    {
      float dx = x2 - x1;
      float dy = y2 - y1;

      if (dx == 0 && dy > 0) return 90;
      if (dx == 0 && dy < 0) return -90;

      double m = Math.Atan(Math.Abs(dy / dx));

      if (dy >= 0 && dx < 0) m = Math.PI - m;
      if (dy < 0 && dx < 0) m = Math.PI + m;
      if (dy < 0 && dx > 0) m = 2 * Math.PI - m;

      return (float)(m * 180.0 / Math.PI);
    }
  }
}
