/*
 * Stores the first-line, left and right indentation amounts, all starting at zero, as plain
 * read-write values.
 */
namespace Xceed.Pdf.Layout.Text
{
   public class  Indents
   {
      private float _first;
      private float _left;	
      private float _right;

      public Indents()
      {
         _first = 0f;
         _left  = 0f;
         _right = 0f;
      }

      public float First
      {
         get { return  _first; }
         set { _first = value; }
      }

      public float Left
      {
         get { return _left; }
         set { _left = value; }
      }
    
      public float Right
      {
         get { return _right; }
         set { _right = value; }
      }
    
      /// <summary>
      /// Value returns this same instance. Assigning copies the three amounts from another Indents
      /// and ignores null, so the target object keeps its identity.
      /// </summary>
      public Indents Value
      {
         get { return this; }
         set
         {
            if (value != null)
            {
               _first = value.First;
               _left  = value.Left;
               _right = value.Right;
            }
         }
      }
   }
}
