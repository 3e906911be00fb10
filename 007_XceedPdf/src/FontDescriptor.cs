/*
 * Holds the metrics and embedded font program streams of one font and writes them as a PDF
 * FontDescriptor dictionary. The constructor gives every metric a default, so a descriptor written
 * without any setter still has Ascent 800, Descent -200, CapHeight 700 and a bounding box.
 * FontName and the three font file streams are optional and are written only when set, each file
 * as a reference to its stream object.
 */
using System;

using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

using System.Drawing;

namespace Xceed.Pdf
{
   public class FontDescriptor :
          Object
   {
      // Constructors
      public
         FontDescriptor()
      {
         _fontName = null;
         _fontAscent = 800;
         _fontDescent = -200;
         _fontCapHeight = 700;
         // Flags start at 40, the sum of the two single bits 32 and 8.
         _fontFlags = 32 + 8;
         // RectangleF takes x, y, width and height, so the default box runs from (-50, -200) to
         // (1000, 1000).
         _fontBBox = new RectangleF(-50, -200, 1050, 1200);
         _fontItalicAngle = 0;
         _fontStemVertical = 0;
         _fontStemHorizontal = 0;
         _fontFile1 = null;
         _fontFile2 = null;
         _fontFile3 = null;
      }

      // Public properties

      public string FontName
      {
         get
         {
            return _fontName;
         }
         set
         {
            _fontName = value;
         }
      }

      public int FontAscent
      {
         get
         {
            return _fontAscent;
         }
         set
         {
            _fontAscent = value;
         }
      }

      public int FontDescent
      {
         get
         {
            return _fontDescent;
         }
         set
         {
            _fontDescent = value;
         }
      }

      public int FontCapHeight
      {
         get
         {
            return _fontCapHeight;
         }
         set
         {
            _fontCapHeight = value;
         }
      }

      public ulong FontFlags
      {
         get
         {
            return _fontFlags;
         }
         set
         {
            _fontFlags = value;
         }
      }

      public RectangleF FontBBox
      {
         get
         {
            return _fontBBox;
         }
         set
         {
            _fontBBox = value;
         }
      }

      public float FontItalicAngle
      {
         get
         {
            return _fontItalicAngle;
         }
         set
         {
            _fontItalicAngle = value;
         }
      }

      public int FontStemVertical
      {
         get
         {
            return _fontStemVertical;
         }
         set
         {
            _fontStemVertical = value;
         }
      }

      public int FontStemHorizontal
      {
         get
         {
            return _fontStemHorizontal;
         }
         set
         {
            _fontStemHorizontal = value;
         }
      }

      public Stream FontFile1
      {
         get
         {
            return _fontFile1;
         }
         set
         {
            _fontFile1 = value;
         }
      }

      public Stream FontFile2
      {
         get
         {
            return _fontFile2;
         }
         set
         {
            _fontFile2 = value;
         }
      }

      public Stream FontFile3
      {
         get
         {
            return _fontFile3;
         }
         set
         {
            _fontFile3 = value;
         }
      }

      // Protected methods

      protected override void
         WriteBody(IOutputStream stream)
      {
         Dictionary dictionary = new Dictionary();
         dictionary.WrapBound = 1;

         Dictionary.EntryCollection entries = dictionary.Content;

         entries.Add(new Name("Type"), new Name("FontDescriptor"));
         // A null or empty name is left out rather than written as an empty Name.
         if ((_fontName != null) && (_fontName.Length > 0))
            entries.Add(new Name("FontName"), new Name(_fontName));
         entries.Add(new Name("Ascent"), new Integer(_fontAscent));
         entries.Add(new Name("Descent"), new Integer(_fontDescent));
         entries.Add(new Name("CapHeight"), new Integer(_fontCapHeight));
         // The ulong field goes through the Flags atom instead of Integer.
         entries.Add(new Name("Flags"), new Flags(_fontFlags));
         // ItalicAngle is the only float metric, so it is written as a Real. The stem widths stay
         // integers and default to 0.
         entries.Add(new Name("ItalicAngle"), new Real(_fontItalicAngle));
         entries.Add(new Name("StemV"), new Integer(_fontStemVertical));
         entries.Add(new Name("StemH"), new Integer(_fontStemHorizontal));

         entries.Add(new Name("FontBBox"), new Atoms.Rectangle(_fontBBox));

         // Each stream is added only as a reference; its contents are not written by this method.
         if (_fontFile1 != null)
            entries.Add(new Name("FontFile"), new Reference(_fontFile1));
         if (_fontFile2 != null)
            entries.Add(new Name("FontFile2"), new Reference(_fontFile2));
         if (_fontFile3 != null)
            entries.Add(new Name("FontFile3"), new Reference(_fontFile3));

         dictionary.Write(stream);
      }

      // Private members

      private string _fontName;

      private int    _fontAscent;
      private int    _fontDescent;
      private int    _fontCapHeight;
      private ulong  _fontFlags;
      private RectangleF _fontBBox;
      private float  _fontItalicAngle;
      private int    _fontStemVertical;
      private int    _fontStemHorizontal;

      private Stream _fontFile1;
      private Stream _fontFile2;
      private Stream _fontFile3;
   }
}
