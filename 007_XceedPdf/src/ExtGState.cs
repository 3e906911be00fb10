/*
 * Describes one named graphics state that sets stroke and fill opacity, and writes it as a PDF
 * ExtGState dictionary. CA carries the stroking opacity and ca the non-stroking one. Both start at
 * 1.0, and the index gives the resource name used to refer to the state, so index 3 yields GS3.
 */
using System;

using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
   public class ExtGState :
          Object
   {
      // Constructors
      public
         ExtGState() :
      this(0)
      {
      }

      public
         ExtGState(int index)
      {
         _index = index;
         _strokeOpacity = 1.0f;
         _nonstrokeOpacity = 1.0f;
      }

      // Public properties

      public float StrokeOpacity
      {
         get
         {
            return _strokeOpacity;
         }
         set
         {
            _strokeOpacity = value;
         }
      }

      public float NonstrokeOpacity
      {
         get
         {
            return _nonstrokeOpacity;
         }
         set
         {
            _nonstrokeOpacity = value;
         }
      }

      public int Index
      {
         get
         {
            return _index;
         }
         set
         {
            _index = value;
         }
      }

      // Public methods
      public string
         ResourceName()
      {
         // The name is built only from _index, so two states with the same index share a name.
         return "GS" + _index.ToString();
      }

      // Protected methods

      protected override void
         WriteBody(IOutputStream stream)
      {
         Dictionary dictionary = new Dictionary();
         dictionary.WrapBound = 1;

         Dictionary.EntryCollection entries = dictionary.Content;

         entries.Add(new Name("Type"), new Name("ExtGState"));
         // Values are written as given; nothing here clamps them to the 0 to 1 range.
         entries.Add(new Name("CA"), new Real(_strokeOpacity));
         entries.Add(new Name("ca"), new Real(_nonstrokeOpacity));

         dictionary.Write(stream);
      }

      // Private members

      private int   _index;
      private float _strokeOpacity;
      private float _nonstrokeOpacity;
   }
}
