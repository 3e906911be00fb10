/*
 * Base type for a font in the document. It keeps the System.Drawing font, the names, style and
 * metrics set by callers, and a collection of FontReference objects. Init, Embed, GlyphWidth,
 * GlyphId and CharCode are virtual; here they do nothing or return 0. ResourceName combines the
 * font index with the reference chosen by ReferenceIndex, so one font can be named in several
 * ways. FontReference reads Type, InternalName and Symbolic when it writes its font dictionary.
 * Those three and Corrupted have no setters and change only through the protected fields.
 */
using System;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;

namespace Xceed.Pdf
{
   public class Font :
          Object
   {
      // Constructors
      public
         Font() :
      this(0)
      {
      }

      public
         Font(int index)
      {
         // The type defaults to TrueType.
         _type = FontType.TrueType;
         _internalFont = null;
         _localFont = null;
         _name = null;
         _internalName = null;
         _localName = null;
         _size = 0.0f;
         _ascent = 0.0f;
         _descent = 0.0f;
         _height = 0.0f;
         _style = System.Drawing.FontStyle.Regular;
         _internalStyle = System.Drawing.FontStyle.Regular;
         _localStyle = System.Drawing.FontStyle.Regular;
         _index = index;
         _embeded = false;
         _references = new FontReferenceCollection();
         // Starting at -1 means ResourceName() gives the plain F-plus-index name until a reference
         // index above 0 is set.
         _referenceIndex = -1;
         _symbolic = false;
         _corrupted = false;
      }

      // Public methods

      public virtual void
         Init()
      {
      }

      // Public properties

      public FontType Type
      {
         get
         {
            return _type;
         }
      }

      public System.Drawing.Font InternalFont
      {
         get
         {
            return _internalFont;
         }
         set
         {
            _internalFont = value;
         }
      }

      public LocalFont LocalFont
      {
         get
         {
            return _localFont;
         }
         set
         {
            _localFont = value;
         }
      }

      public string Name
      {
         get
         {
            return _name;
         }
         set
         {
            _name = value;
         }
      }

      public string InternalName
      {
         get
         {
            return _internalName;
         }
         set
         {
            _internalName = value;
         }
      }

      public string LocalName
      {
         get
         {
            return _localName;
         }
         set
         {
            _localName = value;
         }
      }

      public float Size
      {
         get
         {
            return _size;
         }
         set
         {
            _size = value;
         }
      }

      public float Ascent
      {
         get
         {
            return _ascent;
         }
         set
         {
            _ascent = value;
         }
      }

      public float Descent
      {
         get
         {
            return _descent;
         }
         set
         {
            _descent = value;
         }
      }

      public float Height
      {
         get
         {
            return _height;
         }
         set
         {
            _height = value;
         }
      }

      public System.Drawing.FontStyle Style
      {
         get
         {
            return _style;
         }
         set
         {
            _style = value;
         }
      }

      public System.Drawing.FontStyle InternalStyle
      {
         get
         {
            return _internalStyle;
         }
         set
         {
            _internalStyle = value;
         }
      }

      public System.Drawing.FontStyle LocalStyle
      {
         get
         {
            return _localStyle;
         }
         set
         {
            _localStyle = value;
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

      public FontReferenceCollection References
      {
         get
         {
            return _references;
         }
      }

      public int ReferenceIndex
      {
         get
         {
            return _referenceIndex;
         }
         set
         {
            _referenceIndex = value;
         }
      }

      public bool Embeded
      {
         get
         {
            return _embeded;
         }
         set
         {
            _embeded = value;
         }
      }

      public virtual void
         Embed()
      {
      }

      public bool Symbolic
      {
         get
         {
            return _symbolic;
         }
      }

      public bool Corrupted
      {
         get
         {
            return _corrupted;
         }
      }

      /// <summary>
      /// Every character measures 0 here, so code that needs real widths must use an override.
      /// </summary>
      public virtual int
         GlyphWidth(char ch)
      {
         return 0;
      }

      public virtual int
         GlyphId(char ch)
      {
         return 0;
      }

      public virtual int
         CharCode(char ch)
      {
         return 0;
      }

      public string
         ResourceName()
      {
         return ResourceName(_referenceIndex);
      }

      public string
         ResourceName(int index)
      {
         // Only indices above 0 add a suffix. With _index 2, ResourceName(0) and ResourceName(-1)
         // both give F2, while ResourceName(1) gives F2 followed by reference 1's own name, F2R1
         // if that reference's Index is 1.
         if (index > 0)
            return "F" + _index.ToString() + _references[index].ResourceName();
         else
            return "F" + _index.ToString();
      }

      // Protected members

      protected FontType _type;
      protected System.Drawing.Font _internalFont;
      protected LocalFont _localFont;
      protected string _name;
      protected string _internalName;
      protected string _localName;
      protected float _size;
      protected float _ascent;
      protected float _descent;
      protected float _height;
      protected System.Drawing.FontStyle _style;
      protected System.Drawing.FontStyle _internalStyle;
      protected System.Drawing.FontStyle _localStyle;
      protected int _index;
      protected bool _embeded;
      protected FontReferenceCollection _references;
      protected int _referenceIndex;
      /// <summary>
      /// Symbolic changes which character range FontReference writes.
      /// </summary>
      protected bool _symbolic;
      protected bool _corrupted;
   }
}
