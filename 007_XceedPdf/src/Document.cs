/*
 * Builds a PDF file in memory as a list of numbered objects, then writes it out with a
 * cross-reference table and a trailer. The constructor creates the catalog, info, pages, outline,
 * viewer-preference and metadata objects and registers them through Add, which gives out object
 * ids in sequence. Font, Image, ExtGState, Pattern and RegisterTemplate turn drawing resources
 * into PDF objects, and they reuse an earlier object when a link list already holds a match. A
 * Generate overload then embeds the fonts marked for embedding and applies compression, encoding
 * and encryption as Options asks. It writes every object, the xref and the trailer, and finally
 * releases all collections, after which the structure properties return null.
 */
using System;

using Xceed.Pdf;
using Xceed.Pdf.Atoms;
using Xceed.Pdf.Utils;
using Xceed.Pdf.Utils.Collections;
using Xceed.Pdf.Utils.IO;
using System.IO;
using Xceed.Pdf.Utils.Defs;
using OutputStream = Xceed.Pdf.Utils.OutputStream;
using System.Drawing;

namespace Xceed.Pdf
{
    /// <summary>
    /// Holds every object of one PDF document; object ids come from the single counter in Add, and
    /// the order in which objects are added is the order in which they are written.
    /// </summary>
    public class Document
    {

        /// <summary>
        /// Bit flags of DocumentOption; Generate reads the Encrypt, Compress and Encode bits, and a
        /// new document starts with none set.
        /// </summary>
        private DocumentOption _options;
        //document structure
        private Catalog _catalog;
        /// <summary>
        /// Written into the trailer as /Info; the constructor registers it right after the catalog.
        /// </summary>
        private Info _info;
        /// <summary>
        /// Created with the other structures, but only added to the object list, and so only
        /// numbered and written, when Generate sees the Encrypt option.
        /// </summary>
        private Encrypt _encrypt;
        private Pages _pages;
        private Outline _outlines;
        private ViewerPreferences _vp;
        private Metadata _metadata;
        //basic fonts
        private Xceed.Pdf.Utils.Collections.StringArray _basicFonts;

        /// <summary>
        /// Exposed through LocalFonts and cleared by Generate together with the rest of the
        /// content.
        /// </summary>
        private Xceed.Pdf.Utils.LocalFontCollection _localFonts;

        //contents
        private int _serialId;

        /// <summary>
        /// Every object passed to Add, in ascending id order; Generate writes them in this order
        /// and builds one xref entry for each.
        /// </summary>
        private ObjectCollection _content;

        /// <summary>
        /// Distinct PDF fonts; its size plus one gives the id of the next font built, and Generate
        /// embeds the ones flagged Embeded.
        /// </summary>
        private FontCollection _fonts;

        /// <summary>
        /// Maps each requested System.Drawing or local font to the PDF font that serves it; several
        /// links may point at the same font.
        /// </summary>
        private Xceed.Pdf.Utils.FontLinkCollection _fontLinks;

        /// <summary>
        /// Images created by Image; its size plus one gives the next image id.
        /// </summary>
        private ImageCollection _images;

        /// <summary>
        /// Searched only by cached Image calls; images created with cached false are never linked
        /// here.
        /// </summary>
        private Xceed.Pdf.Utils.ImageLinkCollection _imageLinks;

        /// <summary>
        /// Extended graphics states, one for each request that found no equal entry in
        /// _egStateLinks.
        /// </summary>
        private ExtGStateCollection _egStates;

        /// <summary>
        /// Searched by ExtGState so that an equal GraphicsState reuses the state built earlier.
        /// </summary>
        private Xceed.Pdf.Utils.ExtGStateLinkCollection _egStateLinks;

        private PatternCollection _patterns;

        /// <summary>
        /// Brush-to-pattern links; a brush that produced no pattern is never stored, so it is
        /// looked up again on every call.
        /// </summary>
        private Xceed.Pdf.Utils.PatternLinkCollection _patternLinks;

        /// <summary>
        /// Registered templates, compared by reference in RegisterTemplate; its size plus one gives
        /// the next template index.
        /// </summary>
        private TemplateCollection _templates;

        //tools
        private ASCII85Encoder _ascii85Encoder;

        private Xceed.Pdf.Utils.FlateEncoder _flateEncoder;

        /// <summary>
        /// Generate creates this encryptor's keys, updates its key before each object and attaches
        /// it to the output stream when encrypting.
        /// </summary>
        private Xceed.Pdf.Utils.Encryptor _encryptor;

        //temp buffer
        private FileBuffer _tempBuffer;
        
        //advanced mode - to generate PFD 1.4 vs PFD 1.3
        private bool _advancedMode;


        /// <summary>
        /// Fills the fixed list of basic font names, creates empty resource collections and tools,
        /// then builds the core structures and registers them. The Add calls run in a fixed order,
        /// so in a fresh document the catalog, info, pages, outlines, viewer preferences and
        /// metadata get object ids 1 to 6.
        /// </summary>
        public Document()
        {
            //user options
            _options = 0;

            //basic fonts names
            _basicFonts = new StringArray(25);
            // Every name is lowercase, and CheckBasicFont compares exactly, so a lookup must also
            // use lowercase.
            _basicFonts.Add("arial");
            _basicFonts.Add("arial black");
            _basicFonts.Add("arial narrow");
            _basicFonts.Add("book antiqua");
            _basicFonts.Add("bookman old style");
            _basicFonts.Add("century gothic");
            _basicFonts.Add("century schoolbook");
            _basicFonts.Add("comic sans ms");
            _basicFonts.Add("courier");
            _basicFonts.Add("courier new");
            _basicFonts.Add("garamond");
            _basicFonts.Add("georgia");
            _basicFonts.Add("impact");
            _basicFonts.Add("letter gothic mt");
            _basicFonts.Add("microsoft sans serif");
            _basicFonts.Add("monospace");
            _basicFonts.Add("monotype corsiva");
            _basicFonts.Add("serif");
            _basicFonts.Add("tahoma");
            _basicFonts.Add("times new roman");
            _basicFonts.Add("times new roman mt extra bold");
            _basicFonts.Add("verdana");

            _localFonts = new LocalFontCollection();

            //serial Id
            _serialId = 0;

            //content
            _content = new ObjectCollection();

            //fonts links
            _fonts = new FontCollection();
            _fontLinks = new Xceed.Pdf.Utils.FontLinkCollection();

            //images links
            _images = new ImageCollection();
            _imageLinks = new Xceed.Pdf.Utils.ImageLinkCollection();

            //ext graphics states collection
            _egStates = new ExtGStateCollection();
            _egStateLinks = new Xceed.Pdf.Utils.ExtGStateLinkCollection();

            //patterns collection
            _patterns = new PatternCollection();
            _patternLinks = new Xceed.Pdf.Utils.PatternLinkCollection();

            //templates collection
            _templates = new TemplateCollection();

            //tools
            _ascii85Encoder = new Xceed.Pdf.Utils.ASCII85Encoder();
            _flateEncoder = new Xceed.Pdf.Utils.FlateEncoder();
            _encryptor = new Xceed.Pdf.Utils.Encryptor();

            //document structures
            _catalog = new Catalog();
            _info = new Info();
            _encrypt = new Encrypt();
            _pages = new Pages();
            _outlines = new Outline();
            _vp = new ViewerPreferences();
            _metadata = new Metadata();

            //keep track of the basic structures
            Add(_catalog);
            // Each Add here takes the next serial id, so the catalog is 1, info 2, pages 3,
            // outlines 4, viewer preferences 5 and metadata 6.
            Add(_info);
            Add(_pages);
            Add(_outlines);
            Add(_vp);
            Add(_metadata);
            
            //update the structures
            _catalog.Pages = _pages;
            // The catalog only refers to these objects; each was numbered by Add just above.
            _catalog.Outlines = _outlines;
            _catalog.ViewerPreferences = _vp;
            _catalog.Metadata = _metadata;

            //temp buffer
            _tempBuffer = null;
            
            //advanced mode - to generate PFD 1.4 vs PFD 1.3
            _advancedMode = false;
        }

        /// <summary>
        /// Read only while generating, so set it before calling Generate.
        /// </summary>
        public DocumentOption Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
            }
        }

        public Catalog Catalog
        {
            get
            {
                return _catalog;
            }
        }

        public Info Info
        {
            get
            {
                return _info;
            }
        }

        /// <summary>
        /// The encryption dictionary is written, and referenced from the trailer, only when Options
        /// includes Encrypt.
        /// </summary>
        public Encrypt Encrypt
        {
            get
            {
                return _encrypt;
            }
        }

        public Pages Pages
        {
            get
            {
                return _pages;
            }
        }

        public Outline Outlines
        {
            get
            {
                return _outlines;
            }
        }

        public ViewerPreferences ViewerPreferences
        {
            get
            {
                return _vp;
            }
        }
        public Metadata Metadata
        {
            get
            {
                return _metadata;
            }
        }

        public FileBuffer TempBuffer
        {
            get
            {
                return _tempBuffer;
            }
            set
            {
                _tempBuffer = value;
            }
        }

        /// <summary>
        /// Generate uses it to pick the header line: true writes %PDF-1.4, false writes %PDF-1.3.
        /// </summary>
        public bool AdvancedMode
        {
            get
            {
                return _advancedMode;
            }
            set
            {
                _advancedMode = value;
            }
        }

        /// <summary>
        /// Returns the PDF font for a System.Drawing font, or null for null. There are three
        /// outcomes: a link for this exact font returns its font; otherwise a new TTFont is built
        /// and initialised, and if its internal name matches an existing link, that earlier font is
        /// reused and only a new link is added; otherwise the new font is registered. Example: with
        /// two fonts registered the new font gets id 3, and if its name already maps, _fonts stays
        /// at two.
        /// </summary>
        public Font Font(System.Drawing.Font internalFont, bool embed)
        {
            if(internalFont != null)
            {
                Xceed.Pdf.Utils.FontLink fontLink = null;

                //check if the font is already registered
                for(int i = 0, limit = _fontLinks.Size; i < limit; i++)
                {
                    fontLink = _fontLinks[i];
                    // First pass compares the requested font itself, before any font mapping is
                    // done.
                    if(fontLink.Equals(internalFont))
                    {
                        return fontLink.Font;
                    }
                }

                //no matching font registered, build it
                int id = _fonts.Size + 1;//calculate the id

                //trick, all fonts are true type, may heavily inprove generation time
                Font pdfFont = new TTFont(id);
                (pdfFont as TTFont).InternalFont = internalFont;

                // The document is set and Init is run before the name check below, which reads
                // InternalName.
                pdfFont.Document = this;
                pdfFont.Init();//do the font mapping

                //check for name mapping
                for(int i = 0, limit = _fontLinks.Size; i < limit; i++)
                {
                    fontLink = _fontLinks[i];
                    // Second pass: a different request that maps to the same internal font name
                    // shares the existing font, and the TTFont just built is dropped without
                    // entering _fonts.
                    if(fontLink.Equals(pdfFont.InternalName))
                    {
                        pdfFont = fontLink.Font;
                        fontLink = new Xceed.Pdf.Utils.FontLink(internalFont, pdfFont);
                        _fontLinks.Add(fontLink);

                        // Embedding is only ever switched on, so once any request for a shared
                        // font asks for it, that font stays embedded; Generate does the embedding
                        // later.
                        if(embed == true)
                        {
                            pdfFont.Embeded = true;
                        }

                        return pdfFont;
                    }
                }

                //the font is not registered, register it
                _fonts.Add(pdfFont);
                //register the font
                fontLink = new Xceed.Pdf.Utils.FontLink(internalFont, pdfFont);
                _fontLinks.Add(fontLink);

                // Only the flag is set here; the font data is embedded when Generate runs.
                if(embed == true)
                {
                    pdfFont.Embeded = true;
                }

                return pdfFont;
            }

            return null;
        }

        /// <summary>
        /// Same three-step lookup as the System.Drawing overload, keyed on a local font: exact
        /// link, then internal-name match after Init, then registration. The name check runs over
        /// links of both kinds, because both overloads share _fonts and _fontLinks.
        /// </summary>
        public Font Font(Xceed.Pdf.Utils.LocalFont localFont, bool embed)
        {
            if(localFont != null)
            {
                Xceed.Pdf.Utils.FontLink fontLink = null;

                //check if the font is already registered
                for(int i = 0, limit = _fontLinks.Size; i < limit; i++)
                {
                    fontLink = _fontLinks[i];
                    if(fontLink.Equals(localFont))
                    {
                        return fontLink.Font;
                    }
                }

                //no matching font registered, build it
                int id = _fonts.Size + 1;//calculate the id

                //trick, all fonts are true type, may heavily inprove generation time
                Font pdfFont = new TTFont(id);
                (pdfFont as TTFont).LocalFont = localFont;

                pdfFont.Document = this;
                pdfFont.Init();//do the font mapping

                //check for name mapping
                for(int i = 0, limit = _fontLinks.Size; i < limit; i++)
                {
                    fontLink = _fontLinks[i];
                    if(fontLink.Equals(pdfFont.InternalName))
                    {
                        pdfFont = fontLink.Font;
                        fontLink = new Xceed.Pdf.Utils.FontLink(localFont, pdfFont);
                        _fontLinks.Add(fontLink);

                        if(embed == true)
                        {
                            pdfFont.Embeded = true;
                        }

                        return pdfFont;
                    }
                }

                //the font is not registered, register it
                _fonts.Add(pdfFont);
                //register the font
                fontLink = new Xceed.Pdf.Utils.FontLink(localFont, pdfFont);
                _fontLinks.Add(fontLink);

                if(embed == true)
                {
                    pdfFont.Embeded = true;
                }

                return pdfFont;
            }

            return null;

        }

        /// <summary>
        /// Returns null unless both image and compressor are given. With cached true, a link with
        /// the same image and compressor returns its Image. Otherwise, and always when cached is
        /// false, a new Image is built, initialised, stored and added, which gives it the next
        /// image id and a new object id. An uncached image gets no link, so a later cached call for
        /// the same image builds another.
        /// </summary>
        public Image Image(System.Drawing.Image internalImage, ImageCompressor compressor, bool cached)
        {
            Image pdfImage = null;

            if(internalImage != null && compressor != null)
            {
                //create the new Image
                int id = _images.Size + 1;

                if(cached == true)
                {
                    //get the image link
                    int i = 0;
                    int l = _imageLinks.Size;
                    bool found = false;
                    while(found == false && i < l)
                    {
                        ImageLink l_link = _imageLinks[i];
                        // The link is matched on the pair of source image and compressor.
                        if(l_link.Equals(internalImage, compressor))
                        {
                            found = true;
                            pdfImage = l_link.Image;
                        }
                        else
                        {
                            i++;
                        }
                    }

                    if(found == false)
                    {
                        //create the new Image
                        pdfImage = new Image(id);
                        pdfImage.Document = this;
                        pdfImage.InternalImage = internalImage;
                        pdfImage.Compressor = compressor;
                        pdfImage.Init();

                        //create the link
                        ImageLink link = new ImageLink(internalImage, pdfImage);
                        _imageLinks.Add(link);

                        _images.Add(pdfImage);

                        //track the new image
                        Add(pdfImage);
                    }
                }
                else
                {
                    //create the new Image
                    pdfImage = new Image(id);
                    pdfImage.Document = this;
                    pdfImage.InternalImage = internalImage;
                    pdfImage.Compressor = compressor;
                    pdfImage.Init();

                    _images.Add(pdfImage);

                    //track the new image
                    Add(pdfImage);
                }
            }

            return pdfImage;
        }

        /// <summary>
        /// Returns an extended graphics state for the given GraphicsState, or null for null. An
        /// earlier state whose link equals the request is reused; otherwise a new one is built with
        /// the next id (the third distinct state gets 3), linked, stored and given an object id by
        /// Add.
        /// </summary>
        public ExtGState ExtGState(GraphicsState state)
        {
            ExtGState extGState = null;

            if(state != null)
            {
                //create the new grahpics state
                int id = _egStates.Size + 1;

                //get the graphics state link
                int i = 0;
                int l = _egStateLinks.Size;
                bool found = false;
                while(found == false && i < l)
                {
                    ExtGStateLink l_link = _egStateLinks[i];
                    if(l_link.Equals(state))
                    {
                        found = true;
                        extGState = l_link.ExtGState;
                    }
                    else
                    {
                        i++;
                    }
                }

                if(found == false)
                {
                    //create the new ExtGState
                    extGState = new ExtGState(id);
                    // Only the two opacities are copied from the request here.
                    extGState.StrokeOpacity = state.StrokeOpacity;
                    extGState.NonstrokeOpacity = state.NonstrokeOpacity;

                    //create the link
                    ExtGStateLink link = new ExtGStateLink(extGState);
                    // The link is built from the new state alone; the search above matches a
                    // request through the link's Equals with the GraphicsState.
                    _egStateLinks.Add(link);

                    _egStates.Add(extGState);

                    //track the new extended graphics state
                    Add(extGState);
                }
            }

            return extGState;
        }

        /// <summary>
        /// Returns a pattern for a linear gradient, texture or hatch brush, and null for null or
        /// any other brush type. The link list keyed on the brush is searched first; when nothing
        /// matches, a shading or tiling pattern is built. Only a non-null result is linked, stored
        /// and numbered.
        /// </summary>
        public Pattern Pattern(System.Drawing.Brush brush)
        {
            Pattern pattern = null;

            if(brush != null)
            {
                //create the new pattern
                int id = _patterns.Size + 1;

                //get the pattern link
                int i = 0;
                int l = _patternLinks.Size;
                bool found = false;
                while(found == false && i < l)
                {
                    PatternLink l_link = _patternLinks[i];
                    if(l_link.Equals(brush))
                    {
                        found = true;
                        pattern = l_link.Pattern;
                    }
                    else
                    {
                        i++;
                    }
                }

                if(found == false)
                {
                    //create the new pattern
                    if(brush is System.Drawing.Drawing2D.LinearGradientBrush)
                    {
                        System.Drawing.Drawing2D.LinearGradientBrush nativeBrush = (System.Drawing.Drawing2D.LinearGradientBrush)brush;
                        // The new pattern takes the id computed above, the pattern count plus one.
                        ShadingPattern shadingPattern = new ShadingPattern(id);
                        shadingPattern.Document = this;

                        AxialShading axialShading = new AxialShading();
                        shadingPattern.Shading = axialShading;

                        // The rectangle is stored from its bottom edge with a negative height,
                        // which reverses its vertical direction: X=10, Y=20, W=100, H=50 gives
                        // (10, 70, 100, -50).
                        axialShading.Coords = new System.Drawing.RectangleF(nativeBrush.Rectangle.X,
                                                                            nativeBrush.Rectangle.Bottom,
                                                                            nativeBrush.Rectangle.Width,
                                                                            -nativeBrush.Rectangle.Height);

                        LinearGradientFunction function = new LinearGradientFunction();
                        axialShading.Function = function;

                        System.Drawing.Drawing2D.ColorBlend blend = null;
                        // Reading InterpolationColors may throw when the brush has no multi-color
                        // blend; the empty catch leaves blend null, so the two-color path below is
                        // taken.
                        try
                        {
                            blend = nativeBrush.InterpolationColors;
                        }
                        catch
                        {
                        }

                        if(blend != null)
                        {
                            // A blend supplies matching arrays of colors and their positions along
                            // the gradient.
                            function.Colors = blend.Colors;
                            function.Positions = blend.Positions;
                        }
                        else
                        {
                            // Without a blend, the brush's two end colors are placed at positions
                            // 0 and 1.
                            function.Colors = nativeBrush.LinearColors;
                            function.Positions = new float[]{ 0, 1};
                        }

                        shadingPattern.Init();

                        pattern = shadingPattern;
                    }

                    if(brush is System.Drawing.TextureBrush)
                    {
                        System.Drawing.TextureBrush nativeBrush = (System.Drawing.TextureBrush)brush;
                        // A texture brush without an image leaves pattern null, so it gets no link
                        // and null is returned.
                        if(nativeBrush.Image != null)
                        {
                            //Use a tiling pattern
                            TilingPattern tilingPattern = null;

                            tilingPattern = new TilingPattern(id);
                            tilingPattern.Document = this;

                            tilingPattern.InternalImage = nativeBrush.Image;
                            // The tile image is compressed with the flate RGB compressor.
                            tilingPattern.Compressor = new Xceed.Pdf.Utils.FlateRGBImageCompressor();
                            tilingPattern.Init();

                            pattern = tilingPattern;
                        }
                    }

                    if(brush is System.Drawing.Drawing2D.HatchBrush)
                    {
                        System.Drawing.Drawing2D.HatchBrush nativeBrush = (System.Drawing.Drawing2D.HatchBrush)brush;

                        //patterns defined on a standard 3 colors (background + alternative at 50% + foreground)
                        BrushStyle style = BrushStyle.Cross;

                        // Hatch styles not listed below keep the Cross default set above.
                        switch(nativeBrush.HatchStyle)
                        {
                            case System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal:
                                style = BrushStyle.BackwardDiagonal;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Cross:
                                style = BrushStyle.Cross;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.DiagonalBrick:
                                style = BrushStyle.DiagonalBrick;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.DiagonalCross:
                                style = BrushStyle.DiagonalCross;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Divot:
                                style = BrushStyle.Divot;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal:
                                style = BrushStyle.ForwardDiagonal;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Horizontal:
                                style = BrushStyle.Horizontal;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.HorizontalBrick:
                                style = BrushStyle.HorizontalBrick;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.OutlinedDiamond:
                                style = BrushStyle.OutlinedDiamond;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent05:
                                style = BrushStyle.Percent05;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent10:
                                style = BrushStyle.Percent10;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent20:
                                style = BrushStyle.Percent20;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent25:
                                style = BrushStyle.Percent25;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent30:
                                style = BrushStyle.Percent30;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent40:
                                style = BrushStyle.Percent40;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent50:
                                style = BrushStyle.Percent50;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent60:
                                style = BrushStyle.Percent60;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent70:
                                style = BrushStyle.Percent70;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent75:
                                style = BrushStyle.Percent75;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent80:
                                style = BrushStyle.Percent80;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Percent90:
                                style = BrushStyle.Percent90;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Shingle:
                                style = BrushStyle.Shingle;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.SolidDiamond:
                                style = BrushStyle.SolidDiamond;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Sphere:
                                style = BrushStyle.Sphere;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Trellis:
                                style = BrushStyle.Trellis;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Vertical:
                                style = BrushStyle.Vertical;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Wave:
                                style = BrushStyle.Wave;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.Weave:
                                style = BrushStyle.Weave;
                                break;
                            case System.Drawing.Drawing2D.HatchStyle.ZigZag:
                                style = BrushStyle.ZigZag;
                                break;
                        }

                        //create the native image from the array
                        int width = style.Width;
                        int height = style.Height;

                        // The bitmap has the style's size and is filled from its byte pattern read
                        // row by row, so the byte at y*width+x sets pixel (x, y).
                        System.Drawing.Bitmap btm = new Bitmap(width, height);
                        System.Drawing.Color bg = nativeBrush.BackgroundColor;
                        System.Drawing.Color fg = nativeBrush.ForegroundColor;
                        // The third color is the integer mean of background and foreground for
                        // each channel, for example 255 and 0 give 127; FromArgb with three values
                        // makes it opaque.
                        byte r50 = (byte)((bg.R + fg.R)/2);
                        byte g50 = (byte)((bg.G + fg.G)/2);
                        byte b50 = (byte)((bg.B + fg.B)/2);
                        System.Drawing.Color c50 = System.Drawing.Color.FromArgb(r50, g50, b50);

                        int pos = 0;
                        for(int y = 0; y < height; y++)
                        {
                            for(int x = 0; x < width; x++)
                            {
                                // 0 paints the background, 1 the foreground and 2 the mixed color;
                                // any other value leaves the pixel as the new bitmap had it.
                                byte val = style.Pattern[pos];
                                if(val == 0)
                                {
                                    btm.SetPixel(x, y, bg);
                                }
                                if(val == 1)
                                {
                                    btm.SetPixel(x, y, fg);
                                }
                                if(val == 2)
                                {
                                    btm.SetPixel(x, y, c50);
                                }
                                pos++;
                            }
                        }

                        //use a tiling pattern with a compressed image using 24 bits colors
                        TilingPattern tilingPattern = null;

                        tilingPattern = new TilingPattern(id);
                        tilingPattern.Document = this;

                        // The generated bitmap becomes the tile image, handled like a texture
                        // brush's image.
                        tilingPattern.InternalImage = btm;
                        tilingPattern.Compressor = new Xceed.Pdf.Utils.FlateRGBImageCompressor();
                        tilingPattern.Init();

                        pattern = tilingPattern;
                    }

                    // Only a created pattern is linked, stored in _patterns and given an object
                    // id.
                    if(pattern != null)
                    {
                        //create and store the link
                        PatternLink link = new PatternLink(brush, pattern);
                        _patternLinks.Add(link);

                        _patterns.Add(pattern);

                        //track the new pattern
                        this.Add(pattern);
                    }
                }
            }

            return pattern;
        }

        /// <summary>
        /// Register the template to the document. Needed when using outside this dll to create its own templates.
        /// </summary>
        /// <param name="template"></param>
        public void RegisterTemplate(Template template)
        {
            if(template == null)
            {
                return;
            }

            // The index is the template count plus one; it is computed before the duplicate check
            // and used only for a new template.
            int id = _templates.Size + 1;
            //check the references
            int i = 0;
            int l = _templates.Size;
            bool found = false;
            while(found == false && i < l)
            {
                // Compared by reference: registering the same instance twice does nothing, while
                // an equal but distinct instance is added again.
                if((object)template == (object)_templates[i])
                {
                    found = true;
                }
                else
                {
                    i++;
                }
            }

            if(found == false)
            {
                // Index and Document are set and the template is stored, then Add numbers it as an
                // object so that it is written with the others.
                template.Index = id;
                _templates.Add(template);
                template.Document = this;
                //track the new template
                this.Add(template);
            }
        }

        /// <summary>
        /// Basic fonts collection types
        /// </summary>
        public Xceed.Pdf.Utils.Collections.StringArray BasicFonts
        {
            get
            {
                return _basicFonts;
            }
        }

        /// <summary>
        /// Local fonts collection types
        /// </summary>
        public Xceed.Pdf.Utils.LocalFontCollection LocalFonts
        {
            get
            {
                return _localFonts;
            }
        }

        public ASCII85Encoder ASCII85Encoder
        {
            get
            {
                return _ascii85Encoder;
            }
        }

        public FlateEncoder FlateEncoder
        {
            get
            {
                return _flateEncoder;
            }
        }

        /// <summary>
        /// The same instance Generate gives keys to and attaches to the output when encrypting.
        /// </summary>
        public Xceed.Pdf.Utils.Encryptor Encryptor
        {
            get
            {
                return _encryptor;
            }
        }

        /// <summary>
        /// Numbers the object with the next serial id, starting at 1, and appends it to the content
        /// list, so list order matches id order. Generate relies on this, since the n-th xref entry
        /// after entry 0 describes object n. Null is ignored. AddNotify runs last, when the object
        /// already has its id and document.
        /// </summary>
        public void Add(Object obj)
        {
            if(obj != null)
            {
                //track the Object
                _serialId++;
                obj.Id = _serialId;
                obj.Document = this;
                _content.Add(obj);
                obj.AddNotify();
            }
        }

        /// <summary>
        /// Linear, case-sensitive search of the basic font names; fontName must not be null. Once
        /// Generate has cleared the list, every name returns false.
        /// </summary>
        public bool CheckBasicFont(string fontName)
        {
            bool found = false;
            int i = 0;
            int l = _basicFonts.Size;
            while(found == false && i < l)
            {
                if(fontName.Equals(_basicFonts[i]))
                {
                    found = true;
                }
                else
                {
                    i++;
                }
            }

            return found;
        }

        /// <summary>
        /// Writes the whole file in a fixed order: font embedding, header, objects with their
        /// offsets, xref table, trailer and startxref, then releases all held content. Offsets come
        /// from output.Size, so the stream's size must count every byte written, including
        /// encrypted or filtered data.
        /// </summary>
        private void Generate(IOutputStream output)
        {
            //embed all fonts if needed
            int i = 0;
            // Fonts flagged Embeded are embedded before the header and objects are written.
            int l = _fonts.Size;

            while(i < l)
            {
                Font font = _fonts[i];
                if(font.Embeded == true)
                {
                    font.Embed();
                }
                i++;
            }

            Xceed.Pdf.Utils.Collections.Array xRefCollection = new Xceed.Pdf.Utils.Collections.Array();

            //first write the header		
            if(_advancedMode == true)
                output.Write("%PDF-1.4");
            else
                output.Write("%PDF-1.3");

            // A newline, then a comment line of four bytes above 127, which PDF files use to show
            // that they hold binary data.
            output.Write((byte)10);
            output.Write("%");
            output.Write((byte)226);
            output.Write((byte)227);
            output.Write((byte)207);
            output.Write((byte)211);
            output.Write((byte)10);

            // Offset of the first object, right after the header; each loop pass records the
            // current offset before writing and then moves it to the new size.
            long offset = output.Size;
            // Entry 0 is the head of the free list that starts every PDF xref table, with
            // generation 65535.
            Xceed.Pdf.Utils.XRef xRef = new Xceed.Pdf.Utils.XRef(0, 65535);

            xRefCollection.Add(xRef);

            //check if encryption is needed
            bool encrypt = false;
            // The encryption dictionary is added before the content count is read below, so it
            // receives the last object id and is written with the others; the output stream then
            // encrypts through the same encryptor, whose keys are created first.
            if((_options & DocumentOption.Encrypt) == DocumentOption.Encrypt)
            {
                encrypt = true;

                //there are all the entries for the encryption
                this.Add(_encrypt);
                //generate the keys
                _encrypt.CreateKeys(_encryptor);

                //setup the encryption scheme for the output stream
                output.Encryptor = _encryptor;
            }


            //write all pdf elements
            Xceed.Pdf.Stream stream = null;

            i = 0;
            l = _content.Size;

            while(i < l)
            {
                Xceed.Pdf.Object pdfObj = _content[i];

                //update the key if needed
                if(encrypt == true)
                {
                    // The key for each object depends on its id and generation, so it is updated
                    // before that object is written.
                    _encryptor.UpdateKey(pdfObj.Id, pdfObj.GenerationId);
                }

                // The offset recorded here is where this object starts, since it was read after
                // the previous object was written.
                xRef = new Xceed.Pdf.Utils.XRef(offset, pdfObj.GenerationId);
                xRefCollection.Add(xRef);

                //check for a stream
                if(pdfObj is Xceed.Pdf.Stream)
                {
                    stream = (Xceed.Pdf.Stream)pdfObj;
                }

                // For a template, its Stream gets the filters, while the template object itself is
                // what gets written.
                if(pdfObj is Xceed.Pdf.Template)
                {
                    Template t = (Xceed.Pdf.Template)pdfObj;
                    stream = t.Stream;
                }

                if(stream != null)
                {
                    // Compress and Encode add FlateDecode and ASCII85Decode to the filters the
                    // stream already has; ApplyFilters runs before Write, so the filtered data is
                    // what gets written.
                    if((_options & DocumentOption.Compress) == DocumentOption.Compress)
                    {
                        stream.Filters |= StreamFilter.FlateDecode;
                    }

                    if((_options & DocumentOption.Encode) == DocumentOption.Encode)
                    {
                        stream.Filters |= StreamFilter.ASCII85Decode;
                    }

                    stream.ApplyFilters();

                    // Reset so that the next object, if it is neither a stream nor a template, is
                    // not filtered again.
                    stream = null;
                }

                pdfObj.Write(output);

                // After the last object this holds the position of the xref keyword, which
                // startxref writes below.
                offset = output.Size;

                i++;
            }

            l = xRefCollection.Size;

            //write the xref table
            output.Write("xref");
            output.Write((byte)10);
            output.Write("0 ");
            // The count is the object entries plus entry 0: six objects give 7 entries, numbered
            // from 0.
            output.Write(l);
            output.Write((byte)10);

            i = 0;
            while(i < l)
            {
                xRef = (Xceed.Pdf.Utils.XRef)(xRefCollection[i]);
                output.Write(xRef.ResourceName());
                output.Write((byte)10);

                i++;
            }

            output.Write("trailer");
            output.Write((byte)10);
            output.Write("<<");
            output.Write((byte)10);

            // /Size repeats the entry count, which is the highest object number plus one.
            output.Write("/Size ");
            output.Write(l);
            output.Write((byte)10);
            //root is mandatory
            Xceed.Pdf.Atoms.Reference reference = null;
            output.Write("/Root ");
            reference = new Xceed.Pdf.Atoms.Reference(_catalog);
            reference.Write(output);
            output.Write((byte)10);

            output.Write("/Info ");
            reference = new Xceed.Pdf.Atoms.Reference(_info);
            reference.Write(output);
            output.Write((byte)10);

            // /Encrypt appears only when the Encrypt option added the encryption dictionary above.
            if(encrypt == true)
            {
                output.Write("/Encrypt ");
                reference = new Xceed.Pdf.Atoms.Reference(_encrypt);
                reference.Write(output);
                output.Write((byte)10);
            }

            output.Write(">>");
            output.Write((byte)10);

            output.Write("startxref");
            output.Write((byte)10);
            // Start of the xref table, captured after the final object was written.
            output.Write(offset);
            output.Write((byte)10);
            output.Write("%%EOF");

            //release the document content
            _content.Clear();
            // Everything is released, the basic font list and the structure objects included;
            // afterwards Catalog, Info and the other structure properties return null, and
            // CheckBasicFont finds no name.
            _basicFonts.Clear();
            _localFonts.Clear();
            _fonts.Clear();
            _fontLinks.Clear();
            _images.Clear();
            _imageLinks.Clear();
            _egStates.Clear();
            _egStateLinks.Clear();
            _patterns.Clear();
            _patternLinks.Clear();
            _templates.Clear();
            _catalog = null;
            _info = null;
            _encrypt = null;
            _pages = null;
            _outlines = null;
            _vp = null;
            _metadata = null;
            _ascii85Encoder = null;
            _flateEncoder = null;
            _encryptor = null;
        }

        /// <summary>
        /// Writes the document into a new in-memory OutputStream and returns it.
        /// </summary>
        public Xceed.Pdf.Utils.OutputStream Generate()
        {
            Xceed.Pdf.Utils.OutputStream os = new OutputStream();
            
            Generate((IOutputStream)os);

            return os;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file of that name; the file stream is closed after
        /// writing.
        /// </summary>
        public void Generate(string fileName)
        {
            System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);

            Generate((System.IO.Stream)stream);

            stream.Close();
        }

        /// <summary>
        /// Writes straight to a stream whose Length can be read, and buffers everything in memory
        /// otherwise; a null stream is ignored, and the caller's stream is not closed here.
        /// </summary>
        public void Generate(System.IO.Stream stream)
        {
            if(stream == null)
            {
                return;
            }

            //try output (throws an exception if stream not seekable)
            bool seekable = false;
            try
            {
                // Length throws on a stream that cannot seek, and that sends control to the catch,
                // which buffers in memory. An exception thrown by Generate itself is passed on to
                // the caller.
                long length = stream.Length;
                seekable = true;
                OutputStream2 os = new OutputStream2(stream);
                Generate((IOutputStream)os);
            }
            catch //not seekable, buffer it
            {
                if(seekable)
                {
                    throw;
                }
                // Fallback: the whole document is built in a MemoryStream and copied in one write;
                // GetBuffer can be larger than the data, so only Length bytes are copied.
                System.IO.MemoryStream tmp = new System.IO.MemoryStream();
                OutputStream2 os2 = new OutputStream2(tmp);
                Generate((IOutputStream)os2);
                stream.Write(tmp.GetBuffer(), 0, (int)tmp.Length);

                tmp.Close();
            }
        }
    }
}
