/*
 * Holds the left, top, width and height of a layout area as plain read-write properties, all
 * starting at zero.
 */
namespace Xceed.Pdf.Layout.Text
{
   /// <summary>
   ///   Position and size of the scene
   /// </summary>
   public class Scene
   {
      /// <summary>
      /// No values are checked, so negative or zero sizes are stored as given.
      /// </summary>
      private float    _left;
      private float    _top;
      private float    _width;
      private float    _height;

      public Scene()
      {
         _left   = 0f;
         _top    = 0f;
         _width  = 0f;
         _height = 0f;
      }

      public float Left
      {
         get { return  _left; }
         set { _left = value; }
      }

      public float Top
      {
         get { return  _top; }
         set { _top = value; }
      }

      public float Width
      {
         get { return  _width; }
         set { _width = value; }
      }

      public float Height
      {
         get { return  _height; }
         set { _height = value; }
      }
   }
}
