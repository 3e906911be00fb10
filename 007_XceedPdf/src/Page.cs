/*
 * Builds one PDF page from its size, rotation, annotations and content objects, and writes it as a
 * page dictionary. Fonts, images, templates, graphics states and patterns sit in the inherited
 * Arena state and are only read here, at write time. The inherited stream is the first content
 * entry from construction on, and AddNotify adds that stream to the document. The Add...Annot
 * methods pass caller coordinates through the page's Graphics translation before storing the
 * annotation rectangle.
 */
using System;
using System.Drawing;
using Xceed.Pdf;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Atoms;
using Array = Xceed.Pdf.Atoms.Array;
using Rectangle = Xceed.Pdf.Atoms.Rectangle;

namespace Xceed.Pdf
{
	public class Page : Arena
	{
		public Page() : this(612, 792, PageRotate.Angle0) {}
		public Page(float width, float height) : this (width, height, PageRotate.Angle0) {}
		public Page(float width, float height, PageRotate angle)
		{
			_width = width;
			_height = height;
			_graphics = new Graphics(this);
			_parent = null;
			_rotate = angle;
			_annots = new AnnotCollection();
			_annots.Owner = this;
			_contents = new ObjectCollection();
			// Listing the inherited stream here means a new page writes one Contents reference
			// even before anything else is added.
			_contents.Add(_stream);
		}

		public Pages Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}
		public PageRotate Rotate
		{
			get
			{
				return _rotate;
			}
		}
		public AnnotCollection Annots
		{
			get
			{
				return _annots;
			}
		}
		public ObjectCollection Contents
		{
			get
			{
				return _contents;
			}
		}


		/// <summary>
		/// Registers the inherited stream with the document, because the constructor only lists it
		/// in Contents and the page dictionary refers to it by reference.
		/// </summary>
		public override void AddNotify()
		{
			_document.Add(_stream);
		}


		public PopupAnnot AddPopupAnnot(float x, float y, float width, float height, bool opened)
		{
			PopupAnnot annot = new PopupAnnot();
			// The corner handed to TranslateY is y + height, the far edge of the box in caller
			// coordinates, while width and height are stored unchanged.
			annot.Rect = new RectangleF(_graphics.TranslateX(x), _graphics.TranslateY(y + height), width, height);
			annot.Opened = opened;
			_annots.Add(annot);
			return annot;
		}
		public TextAnnot AddTextAnnot(float x, float y, string title, string text, Color color)
		{
			TextAnnot annot = new TextAnnot();
			annot.Color = color;
			// Text annotations use a fixed 32 by 32 box, so the translated corner is taken at y +
			// 32.
			annot.Rect = new RectangleF(_graphics.TranslateX(x), _graphics.TranslateY(y + 32), 32, 32);
			annot.Title = title;
			annot.Text = text;
			_annots.Add(annot);
			return annot;
		}
		public FreeTextAnnot AddFreeTextAnnot(float x, float y, float width, float height, float borderWidth, string text, Color backColor, Color textColor, float textSize)
		{
			FreeTextAnnot annot = new FreeTextAnnot();
			annot.Rect = new RectangleF(_graphics.TranslateX(x), _graphics.TranslateY(y + height), width, height);
			annot.Text = text;
			annot.BackColor = backColor;
			annot.TextColor = textColor;
			annot.TextSize = textSize;
			annot.BorderWidth = borderWidth;
			_annots.Add(annot);
			return annot;
		}

		protected override void WriteBody(IOutputStream stream)
		{
			Dictionary dict = new Dictionary();
			dict.WrapBound = DictionaryWrap.All;
			Dictionary.EntryCollection content = dict.Content;

			content.Add(new Name("Type"), new Name("Page"));
			if (_parent != null)
			{
				content.Add(new Name("Parent"), new Reference(_parent));
			}

			content.Add(new Name("MediaBox"), new Rectangle(0, 0, _width, _height));
	
			// Each of the four rotation values maps to its number of degrees; any other value
			// writes no Rotate entry.
			switch (_rotate)
			{
				case PageRotate.Angle0:
				{
					content.Add(new Name("Rotate"), new Integer(0));
					break;
				}
				case PageRotate.Angle90:
				{
					content.Add(new Name("Rotate"), new Integer(90));
					break;
				}
				case PageRotate.Angle180:
				{
					content.Add(new Name("Rotate"), new Integer(180));
					break;
				}
				case PageRotate.Angle270:
				{
					content.Add(new Name("Rotate"), new Integer(270));
					break;
				}
			}
		
			int fcount = _fonts.Size;
			int icount = _images.Size;
			int tcount = _templates.Size;
			int ecount = _egStates.Size;
			int pcount = _patterns.Size;
			// When all five resource lists are empty, the whole Resources dictionary, ProcSet
			// included, is left out.
			if ( fcount > 0 || icount > 0 || tcount > 0 || ecount > 0 || pcount > 0)
			{
				Dictionary res = new Dictionary();
				res.WrapBound = DictionaryWrap.All;
				Dictionary.EntryCollection items = res.Content;
				Array procset = new Array();
				// ProcSet gets one name for each flag set in the inherited procset mask, always in
				// the order PDF, Text, ImageB, ImageC, ImageI.
				if ((_procset & StreamProcset.PDF) == StreamProcset.PDF)
				{
					procset.Content.Add(new Name("PDF"));
				}
				if ((_procset & StreamProcset.Text) == StreamProcset.Text)
				{
					procset.Content.Add(new Name("Text"));
				}
				if ((_procset & StreamProcset.ImageB) == StreamProcset.ImageB)
				{
					procset.Content.Add(new Name("ImageB"));
				}
				if ((_procset & StreamProcset.ImageC) == StreamProcset.ImageC)
				{
					procset.Content.Add(new Name("ImageC"));
				}
				if ((_procset & StreamProcset.ImageI) == StreamProcset.ImageI)
				{
					procset.Content.Add(new Name("ImageI"));
				}
				items.Add(new Name("ProcSet"), procset);
				
				if (fcount > 0)
				{
					Dictionary fonts = new Dictionary();
					fonts.WrapBound = DictionaryWrap.Line;
					for (int i = 0; i < fcount; i++)
					{
						Font font = _fonts[i];
						// A font can hold several references, and each gets its own name from
						// ResourceName(j), so one font may add more than one Font entry.
						for (int j = 0, jcount = font.References.Size; j < jcount; j++)
						{
							FontReference reference = font.References[j];
							fonts.Content.Add(new Name(font.ResourceName(j)), new Reference(reference));
						}
					}
					items.Add(new Name("Font"), fonts);
				}
				// Images and templates share one XObject dictionary, with the images first.
				if (icount > 0 || tcount > 0)
				{
					Dictionary xobjs = new Dictionary();
					xobjs.WrapBound = DictionaryWrap.Line;
					for (int i = 0; i < icount; i++)
					{
						Image image = _images[i];
						xobjs.Content.Add(new Name(image.ResourceName()), new Reference(image));
					}
					for (int i = 0; i < tcount; i++)
					{
						Template template = _templates[i];
						xobjs.Content.Add(new Name(template.ResourceName()), new Reference(template));
					}
					items.Add(new Name("XObject"), xobjs);
				}
				if (ecount > 0)
				{
					Dictionary extgs = new Dictionary();
					extgs.WrapBound = DictionaryWrap.Line;
					for (int i = 0; i < ecount; i++)
					{
						ExtGState extg = _egStates[i];
						extgs.Content.Add(new Name(extg.ResourceName()), new Reference(extg));
					}
					items.Add(new Name("ExtGState"), extgs);
				}
				if (pcount > 0)
				{
					Dictionary patterns = new Dictionary();
					patterns.WrapBound = DictionaryWrap.Line;
					for (int i = 0; i < pcount; i++)
					{
						Pattern pattern = _patterns[i];
						patterns.Content.Add(new Name(pattern.ResourceName()), new Reference(pattern));
					}
					items.Add(new Name("Pattern"), patterns);
				}
				content.Add(new Name("Resources"), res);
			}
			
			int ccount = _contents.Size;
			if (ccount > 0)
			{
				Array contents = new Array();
				contents.Shrink = true;
				for (int i = 0; i < ccount; i++)
				{
					// Contents holds references to the content objects, not their bodies, in the
					// order they were listed.
					contents.Content.Add(new Reference(_contents[i]));
				}
				content.Add(new Name("Contents"), contents);
			}
			
			if (_annots.Size > 0)
			{
				Array annots = new Array();
				// Annotations go out as references in the order they were added.
				for (int i = 0, acount = _annots.Size; i < acount; i++)
				{
					annots.Content.Add(new Reference(_annots[i]));
				}
				content.Add(new Name("Annots"), annots);
			}
			
			dict.Write(stream);
		}


		private Pages _parent;
		private PageRotate _rotate;
		private AnnotCollection _annots;
		private ObjectCollection _contents;
	}
}
