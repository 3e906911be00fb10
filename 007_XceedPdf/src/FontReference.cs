/*
 * Ties a Font to the Encoding, Widths, ToUnicode map and FontDescriptor that go with one use of
 * it, and writes them as a PDF Font dictionary. Each linked object appears as a reference, and any
 * that is null is left out. The index gives the R-prefixed name that Font.ResourceName appends to
 * the font's own name.
 */
using System;

using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
   public class FontReference :
          Object
   {
      // Constructors
      public
         FontReference() :
      this(0)
      {
      }

      public
         FontReference(int index)
      {
         _index = index;
         _font = null;
         _fontDescriptor = null;
         _encoding = null;
         _widths = null;
         _unicodeMap = null;
      }

      // Public properties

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

      public FontDescriptor FontDescriptor
      {
         get
         {
            return _fontDescriptor;
         }
         set
         {
            _fontDescriptor = value;
         }
      }

      public Encoding Encoding
      {
         get
         {
            return _encoding;
         }
         set
         {
            _encoding = value;
         }
      }

      public Widths Widths
      {
         get
         {
            return _widths;
         }
         set
         {
            _widths = value;
         }
      }

      public UnicodeMap UnicodeMap
      {
         get
         {
            return _unicodeMap;
         }
         set
         {
            _unicodeMap = value;
         }
      }

      // Public methods
      public string
         ResourceName()
      {
         // Index 1 gives R1; Font.ResourceName appends this only for references above 0.
         return "R" + _index.ToString();
      }

      // Protected methods

      protected override void
         WriteBody(IOutputStream stream)
      {
         Dictionary dictionary = new Dictionary();
         dictionary.WrapBound = 1;

         Dictionary.EntryCollection entries = dictionary.Content;

         entries.Add(new Name("Type"), new Name("Font"));
         // Without a Font, Subtype, BaseFont, FirstChar, LastChar and Encoding are all omitted,
         // and only Type and the optional references are written.
         if (_font != null)
         {
            switch (_font.Type)
            {
            case FontType.Type0:
               entries.Add(new Name("Subtype"), new Name("Type0"));
               break;
            case FontType.Type1:
               entries.Add(new Name("Subtype"), new Name("Type1"));
               break;
            case FontType.TrueType:
               entries.Add(new Name("Subtype"), new Name("TrueType"));
               break;
            case FontType.Type3:
               entries.Add(new Name("Subtype"), new Name("Type3"));
               break;
            // A FontType not listed above gets no Subtype entry.
            default:
               break;
            }
            // InternalName, not Name or LocalName, becomes BaseFont.
            entries.Add(new Name("BaseFont"), new Name(_font.InternalName));
            // A symbolic font, or one without an Encoding, gets the full 0 to 255 range and no
            // Encoding entry. Otherwise the range comes from the Encoding's FirstIndex and
            // LastIndex.
            if (!_font.Symbolic && (_encoding != null))
            {
               entries.Add(new Name("FirstChar"), new Integer(_encoding.FirstIndex));
               entries.Add(new Name("LastChar"), new Integer(_encoding.LastIndex));
               entries.Add(new Name("Encoding"), new Reference(_encoding));
            }
            else
            {
               entries.Add(new Name("FirstChar"), new Integer(0));
               entries.Add(new Name("LastChar"), new Integer(255));
            }
         }
         if (_widths != null)
            entries.Add(new Name("Widths"), new Reference(_widths));
         if (_unicodeMap != null)
            entries.Add(new Name("ToUnicode"), new Reference(_unicodeMap));
         if (_fontDescriptor != null)
            entries.Add(new Name("FontDescriptor"), new Reference(_fontDescriptor));

         dictionary.Write(stream);
      }

      // Private members

      private int _index;
      private Font _font;     
      private FontDescriptor _fontDescriptor;
      private Encoding _encoding;
      private Widths _widths;
      private UnicodeMap _unicodeMap;
   }
}
