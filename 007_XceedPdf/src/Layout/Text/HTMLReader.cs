/*
 * Converts a small HTML-like markup string into styled runs appended to an IText. Read walks the
 * elements from a markup Reader and keeps the current font name, size, color and style flags as
 * locals; after each formatting tag it rebuilds the current Style, which goes with the current
 * hyperlink to every AddContent call. GetStyle, GetFont and GetBrush cache their objects in
 * per-instance lists, so equal formatting yields the same object references, and GetStyle's
 * reference comparison relies on this. A stack of saved font states lets a closing font tag
 * restore the enclosing name, size and color.
 */
using System;
using System.IO;
using Xceed.Pdf.Utils.Markup;
using Xceed.Pdf.Utils.Collections;
using Xceed.Pdf.Utils.Resources;

using System.Drawing;

namespace Xceed.Pdf.Layout.Text
{
	using Font = System.Drawing.Font;
	using Element = Xceed.Pdf.Utils.Markup.Element;
   public class HTMLReader
   {
      /// <summary>
      /// Token values for the recognized tags. They serve only as switch labels, so only their
      /// being distinct matters.
      /// </summary>
      private const int SO_A    = 1;
      private const int SO_B    = 7;
      private const int SO_BR   = 14;
      private const int SO_Font = 31;
      private const int SO_I    = 44;
      private const int SO_P    = 64;
      private const int SO_U    = 89;

      /// <summary>
      /// Shared lookup from lowercase tag name to token. Read lowercases tag names before the
      /// lookup, so matching ignores case, and tags not listed here are ignored.
      /// </summary>
      private static System.Collections.Hashtable _symbols;
      private Style    _style;
      /// <summary>
      /// Every Style created by this reader. The list lives as long as the instance, so repeated
      /// Read calls reuse styles.
      /// </summary>
      private Xceed.Pdf.Utils.Collections.Array    _styles;
      private BrushLinkCollection _brushLinks;
      private FontLinkCollection  _fontLinks;
      /// <summary>
      /// Holds the name, size and color saved for each open font tag: pushed when the tag starts
      /// and popped when it ends. The bold, italic and underline flags are not saved here.
      /// </summary>
      private Stack _fontStates;
      private FontState _fontState;

      static HTMLReader()
      {
         _symbols = new System.Collections.Hashtable();
         _symbols.Add("b",  SO_B);
         _symbols.Add("i",  SO_I);
         _symbols.Add("u",  SO_U);
         _symbols.Add("font",  SO_Font);
         _symbols.Add("a",  SO_A);
         _symbols.Add("br",  SO_BR);
         _symbols.Add("p",  SO_P);
      }

      public HTMLReader()
      {
         _style  = null;
         _styles = new Xceed.Pdf.Utils.Collections.Array();
         _brushLinks = new BrushLinkCollection();
         _fontLinks  = new FontLinkCollection();
         _fontStates = new Stack();
         _fontState  = null;
      }

      public void Read(IText text,
                       string content)
      {
         // first style
         string     fontName   = "Arial";
         float      fontSize   = 12f;
         System.Drawing.Color   fontColor  = System.Drawing.Color.Black;
         System.Drawing.FontStyle  fontStyle = System.Drawing.FontStyle.Regular;

         // The initial style is Arial 12 regular in black with no pen, and formatting tags derive
         // later styles from these locals.
         _style  = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                 this.GetBrush(fontColor),
                                 null);

         // current hyperlink
         Hyperlink currentHyperlink = null;

         // create a reader
         StringReader input  = new StringReader(content);
         Xceed.Pdf.Utils.Markup.Reader      reader = new Xceed.Pdf.Utils.Markup.Reader(input);

         // read content
         bool _lastCharWasABlank = true;
         // The blank flag starts true, so whitespace at the very start of the content emits
         // nothing, just as it does right after a br or p break.
         while (true)
         {
            // get next element
            Element element = reader.Next();
            // A null element means the input is used up, and the string reader is closed before
            // leaving the loop.
            if (element==null)
            {
               input.Close();
               break;
            }

            // do what you must with it
            switch (element.Type)
            {
               case ElementType.StartTag:
               {
                  StartTag startTag = (StartTag)element;
                  string   name     = startTag.Name.ToLower();
                  if (_symbols.Contains(name))
                  {
                     int    token  = (int)_symbols[name];
                     switch (token)
                     {
                        case SO_B:
                        {
                           // Flags are combined with OR, so b inside i gives Bold|Italic. The
                           // brush is carried over from the current style, so the color stays the
                           // same.
                           fontStyle |= System.Drawing.FontStyle.Bold;
                           _style = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                  _style.Brush,
                                                  null);
                        }
                        break;

                        case SO_I:
                        {
                           fontStyle |= System.Drawing.FontStyle.Italic;
                           _style  = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                   _style.Brush,
                                                   null);
                        }
                        break;

                        case SO_U:
                        {
                           fontStyle |= System.Drawing.FontStyle.Underline;
                           _style  = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                   _style.Brush,
                                                   null);
                        }
                        break;

                        case SO_Font:
                        {
                           // save the current font state
                           _fontState = new FontState(fontName, 
                                                      fontSize, 
                                                      fontColor);
                           // The outer values are pushed before the attributes are read, so the
                           // closing tag can restore them.
                           _fontStates.Push(_fontState);

                           // get name
                           fontName  = Xceed.Pdf.Utils.Markup.Utils.GetAttribute(startTag, "name", fontName);
                           // map unsupported font names to Arial
                           if (fontName.Equals("Symbol")) 
                           {
                              fontName = "Arial";
                           }
                           if (fontName.Equals("System")) 
                           {
                              fontName = "Arial";
                           }
                           // Get size
                           fontSize  = Xceed.Pdf.Utils.Markup.Utils.GetAttribute(startTag, "size", fontSize);
                           // A zero or negative size, for example size="0", falls back to 12.
                           if (fontSize <= 0f)
                              fontSize = 12f; // fall back to the default size
                           // Get color
                           fontColor = Xceed.Pdf.Utils.Markup.Utils.GetAttribute(startTag, "color", fontColor);
                           // Create style
                           _style = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                  this.GetBrush(fontColor),
                                                  null);
                        }
                        break;

                        case SO_A:
                        {
                           // Each a tag replaces the current link, and content added until a
                           // closing a carries it. Any closing a clears the link entirely, even
                           // while an outer a is still open.
                           currentHyperlink = new Hyperlink();
                           currentHyperlink.HRef = Xceed.Pdf.Utils.Markup.Utils.GetAttribute(startTag, "href", null);
                        }
                        break;

                        case SO_BR:
                           // A br adds one carriage return and a p adds two. Both mark a blank, so
                           // whitespace that follows them is skipped.
                           text.AddContent("\r", _style, currentHyperlink);
                           _lastCharWasABlank = true;
                           break;

                        case SO_P:
                           text.AddContent("\r\r", _style, currentHyperlink);
                           _lastCharWasABlank = true;
                           break;
                        default:
                           break;
                     }
                  }
               }
               break;
            
               case ElementType.EndTag:
               {
                  EndTag tag  = (EndTag)element;
                  string name = tag.Name.ToLower();
                  if (_symbols.Contains(name))
                  {
                     int token  = (int)_symbols[name];
                     switch (token)
                     {
                        case SO_B:
                        {
                           // Clearing a flag ignores nesting. In <b><b>x</b>y</b>, the first
                           // closing tag already drops Bold for y.
                           fontStyle &= ~System.Drawing.FontStyle.Bold;
                           _style  = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                   _style.Brush,
                                                   null);
                        }
                        break;

                        case SO_I:
                        {
                           fontStyle &= ~System.Drawing.FontStyle.Italic;
                           _style  = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                   _style.Brush,
                                                   null);
                        }
                        break;

                        case SO_U:
                        {
                           fontStyle &= ~System.Drawing.FontStyle.Underline;
                           _style  = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                   _style.Brush,
                                                   null);
                        }
                        break;

                        case SO_Font:
                        {
                           // A closing font tag with no saved state leaves the style unchanged.
                           if (_fontStates.Size > 0)
                           {
                              _fontState = (FontState)_fontStates.Pop();
                              fontName   = _fontState.Name;
                              fontSize   = _fontState.Size;
                              fontColor  = _fontState.Color;

                              // create new style
                              _style  = this.GetStyle(this.GetFont(fontName, fontSize, fontStyle),
                                                      this.GetBrush(fontColor),
                                                      null);
                           }
                        }
                        break;
                        
                        case SO_A:
                        {
                           currentHyperlink = null;
                        }
                        break;

                        default:
                           break;
                     }
                  }
               }
               break;

               case ElementType.Content:
               {
                  string text2 = ((Content)element).Text; 
                  // Empty content is skipped without changing the blank flag, so it doesn't stop
                  // whitespace collapsing.
                  if (text2 == null || text2.Length == 0)
                     continue;

                  text.AddContent(text2,
                                  _style,
                                  currentHyperlink);

                  _lastCharWasABlank = false;
               }
               break;

               // These element types produce no output and leave the blank flag unchanged.
               case ElementType.Comment:
               case ElementType.Declaration:
               case ElementType.Instruction:
                  break;

               case ElementType.WhiteSpace:
               {
                  // Runs of whitespace elements collapse to one space: only the first one after
                  // non-blank content is emitted. Text, whitespace, whitespace, text yields a
                  // single space.
                  if (_lastCharWasABlank)
                     continue;

                  text.AddContent(' ',
                                  _style,
                                  currentHyperlink);

                  _lastCharWasABlank = true;
               }
               break;

               default:
                  break;
            }
         }
      }

      /// <summary>
      /// Searches the cache linearly and compares Font, Brush and Pen by reference. GetFont and
      /// GetBrush return cached instances, so equal formatting finds the existing Style; otherwise
      /// a new Style is appended and returned.
      /// </summary>
      private Style GetStyle(Font  font,
                             Brush brush,
                             Pen   pen)
      {
         Style style = null;
         for (int i = 0, c = _styles.Size; i < c; i++)
         {
            style = (Style)_styles[i];
            if (style.Font  == font  &&
                style.Brush == brush &&
                style.Pen   == pen) 
               return style;
         }

         style = new Style(font, brush, pen);
         _styles.Add(style);

         return style;
      }
      /// <summary>
      /// Returns the brush of the first cached link whose Equals accepts the color. Otherwise it
      /// creates a SolidBrush and caches it, so each color gets one brush per reader.
      /// </summary>
      private Brush GetBrush(Color color)
      {
         int      i;
         int      c;
         BrushLink brushLink;

         for (i = 0, c = _brushLinks.Size; i < c; i++)
         {
            brushLink = _brushLinks[i];
            if (brushLink.Equals(color))
               return brushLink.Brush;
         }

         Brush outputBrush = new SolidBrush(color);
         _brushLinks.Add(new BrushLink(color, outputBrush));

         return outputBrush;
      }
      /// <summary>
      /// Maps Symbol and System to Arial, then looks for a cached font by name, size and style
      /// before creating and caching a new Font. The lookup uses the mapped name, so Symbol and
      /// Arial share one font.
      /// </summary>
      private Font GetFont(string        fontName,
                              float     fontSize,
                              FontStyle fontStyle)
      {
         // map unsupported font names to Arial
         if (fontName.Equals("Symbol")) 
         {
            fontName = "Arial";
         }
         if (fontName.Equals("System")) 
         {
            fontName = "Arial";
         }
         int      i;
         int      c;
         FontLink fontLink;

         for (i = 0, c = _fontLinks.Size; i < c; i++)
         {
            fontLink = _fontLinks[i];
            if (fontLink.Equals(fontName, fontSize, fontStyle))
               return fontLink.Font;
         }

         Font outputFont = new Font(fontName, fontSize, fontStyle);
         _fontLinks.Add(new FontLink(fontName, fontSize, fontStyle, outputFont));

         return outputFont;
      }
   }
}
