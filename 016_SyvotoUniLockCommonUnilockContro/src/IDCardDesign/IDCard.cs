/*
 * A Windows Forms control that draws an ID card layout with optional millimetre rulers, lets the
 * user select, move and resize its elements with the mouse, and prints the same layout. The
 * element list holds positions in tenths of a millimetre. Every draw works on copies that
 * ConvertElementToPrinting scales either to screen pixels or to printer hundredths of an inch. The
 * selected element is instead kept as a copy that ConvertElementToIDCard scales to control pixels,
 * ruler offset included. OnPaint composes everything in a back buffer, while the mouse handlers
 * share m_RectBorder, m_MouseDown and the selection to choose between selecting, moving and
 * resizing, and they report drags through MouseDrag in tenths of a millimetre. The constructor
 * runs SetHeightAndWidth first because m_IdCardRect and the card dimensions it sets are the
 * divisors of every conversion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.IDCardDesign
{
    /// <summary>
    /// Each instance subscribes to Application.ApplicationExit during construction so that its back
    /// buffer is released when the application exits.
    /// </summary>
    public class IDCard : UserControl
    {

        /// <summary>
        /// Size of the bounding box passed to AddArc for each card corner, in control pixels, so
        /// the visible corner radius is half of this value.
        /// </summary>
        private const int CardRadius = 23;
        /// <summary>
        /// An element's Transparency is subtracted from this to get the fill alpha: Transparency 0
        /// is opaque and 255 is invisible.
        /// </summary>
        private const int AlphaMaxColor = 255;
        /// <summary>
        /// Card side lengths in millimetres; SetHeightAndWidth assigns them to m_IDCardWidth and
        /// m_IDCardHeight according to orientation, and the rulers draw one tick per unit.
        /// </summary>
        private const double IDCardLongSide = 86;
        private const double IDCardShortSide = 54;

        /// <summary>
        /// Pixel margin reserved left of and above the card for the rulers; m_IdCardRect starts at
        /// this offset and on-screen element drawing is translated by it even when ShowRulers is
        /// false.
        /// </summary>
        private const int RulerSizeWidth = 35;
        private const int RulerSizeHeight = 35;


        /// <summary>
        /// Width-to-height ratio of the selected element, rounded to two places and captured at
        /// mouse down, so that corner resizing of pictures keeps that ratio; it is 1 when nothing
        /// is selected.
        /// </summary>
        private double m_PictureScaleFactor;

        /// <summary>
        /// Card size in millimetres for the current orientation, 86 by 54 when horizontal and 54 by
        /// 86 when vertical.
        /// </summary>
        private double m_IDCardWidth;
        private double m_IDCardHeight;
        /// <summary>
        /// Control width the card's pixel size is derived from, always expressed as the width of a
        /// horizontal layout; IDCardResize converts a vertical control width back into this form.
        /// </summary>
        private int m_OrigWidth;

        /// <summary>
        /// True while m_SelectedElement holds a selection; it gates the tracker cursor, the help
        /// lines and the selection handles.
        /// </summary>
        private bool m_ElementSelected = false;

        /// <summary>
        /// Set on mouse down while selection is enabled, cleared on mouse up or leave; while set,
        /// mouse moves drag or resize instead of updating the cursor.
        /// </summary>
        private bool m_MouseDown;
        /// <summary>
        /// True only inside PrintIDCard; it switches conversions to printer units and fonts to
        /// points, turns off the ruler translation and corner masking, and allows the DEMO stamp.
        /// </summary>
        private bool m_Printing = false;
        /// <summary>
        /// Guards IDCardResize against the Resize events raised when SetHeightAndWidth assigns
        /// Width and Height itself.
        /// </summary>
        private bool m_SetHeightAndWidthActive = false;
        /// <summary>
        /// Tracker part under the pointer, filled by RectTracker.TrackerCursor while no button is
        /// held; Center means move, edges and corners mean resize, and None lets a click reselect.
        /// </summary>
        private RectBorder m_RectBorder;
        /// <summary>
        /// Distance from the pointer to the selected element's top-left corner at mouse down, so a
        /// move keeps the grab point under the pointer.
        /// </summary>
        private Point m_DragOffset;
        /// <summary>
        /// Card area in control pixels, placed at the ruler offset; every pixel to tenth-millimetre
        /// conversion reads its size, and SetRulers can snap it to whole pixels per millimetre.
        /// </summary>
        private Rectangle m_IdCardRect;
        private readonly Pen m_PenBlack = new Pen(Color.Black);
        private readonly Pen m_PenWhite = new Pen(Color.White);
        private readonly Pen m_PenRed = new Pen(Color.Red);
        private readonly SolidBrush m_SolidBrushBlack = new SolidBrush(Color.Black);
        private readonly SolidBrush m_SolidBrushWhite = new SolidBrush(Color.White);
        private readonly Font m_FontArial = new Font("Arial", 8, FontStyle.Regular);

        /// <summary>
        /// Rounded card outline, rebuilt on each paint by MakeRoundCorners.
        /// </summary>
        private GraphicsPath m_CardOutline;

        /// <summary>
        /// Buffered graphics context and the back buffer that all painting goes into;
        /// SetGraphicBuffer sets both, and the buffer is reallocated on every handled resize.
        /// </summary>
        private BufferedGraphicsContext m_GraphicManager;
        private BufferedGraphics m_ManagedBackBuffer;

        /// <summary>
        /// Screen copy of the selected element in control pixels including the ruler offset, not
        /// the instance held in the element list.
        /// </summary>
        private dbIDCardElement m_SelectedElement;

        /// <summary>
        /// The constructor reads this before any assignment, so the enum's default value decides
        /// the first layout.
        /// </summary>
        private IDCardOrientationEnum m_CardOrientation;

        private IContainer components;

        /// <summary>
        /// Raised after a click selection with the sender and the selected element's Layer, or -1
        /// when the click hit no element.
        /// </summary>
        public event Action<object, int> ElementSelectedOnCard;

        /// <summary>
        /// Raised on every mouse move during a drag with the selection's screen copy, the
        /// constrained pointer position in tenths of a millimetre relative to the card, and the
        /// tracker part being dragged.
        /// </summary>
        public event Action<dbIDCardElement, Point, RectBorder> MouseDrag;

        /// <summary>
        /// Only the Back value has an effect here: together with PrintBackReverse it turns the
        /// drawing by 180 degrees.
        /// </summary>
        public IDCardSideEnum IDCardSide { get; set; }

        /// <summary>
        /// When set, a picture element without a person picture draws nothing instead of the
        /// placeholder.
        /// </summary>
        public bool PrintPreview { get; set; }

        /// <summary>
        /// Elements in tenths of a millimetre; Layer works as the lookup key and as the drawing
        /// order. Drawing skips a null list, but hit testing, updates and focusing need it set.
        /// </summary>
        private List<dbIDCardElement> m_ElementsList;
        public List<dbIDCardElement> ElementList
        {
            get { return m_ElementsList; }
            set { m_ElementsList = value; }

        }

        public dbIDCardElement SelectedElement
        {
            get { return m_SelectedElement; }
            // Builds a new instance with the subtype's copy constructor and converts that instance
            // to control pixels, so the stored selection is separate from the passed object. A
            // value of any other subtype leaves the previous selection in place; null clears it.
            set
            {
                if (value != null)
                {
                    dbIDCardElement selectedElement = null;
                    if (value is dbIDCardGraphics)
                    {
                        selectedElement = new dbIDCardGraphics((dbIDCardGraphics)value);
                    }
                    else if (value is dbIDCardPicture)
                    {
                        selectedElement = new dbIDCardPicture((dbIDCardPicture)value);

                    }
                    else if (value is dbIDCardText)
                    {
                        selectedElement = new dbIDCardText((dbIDCardText)value);
                    }
                    if (selectedElement != null)
                    {
                        ConvertElementToIDCard(selectedElement);
                        m_SelectedElement = selectedElement;
                        m_ElementSelected = true;
                    }
                }
                else
                {
                    m_SelectedElement = null;
                    m_ElementSelected = false;
                }
            }
        }

        /// <summary>
        /// When set, each text element also gets an outline in its text colour around its
        /// rectangle.
        /// </summary>
        public bool DrawBoxAroundText { get; set; }

        /// <summary>
        /// When false, mouse presses neither select elements nor start a drag.
        /// </summary>
        public bool SelectElementEnable { get; set; }

        /// <summary>
        /// Write-only; setting it recomputes the card rectangle, resizes the control around it with
        /// a new back buffer, and repaints.
        /// </summary>
        public IDCardOrientationEnum CardOrientation
        {
            set
            {
                m_CardOrientation = value;
                SetHeightAndWidth(true);
                Invalidate();
            }

        }

        /// <summary>
        /// Controls ruler drawing only; the ruler margin stays reserved either way.
        /// </summary>
        public bool ShowRulers { get; set; }

        /// <summary>
        /// When false, printed output carries the DEMO stamp.
        /// </summary>
        public bool LicenseToIDCard { get; set; }

        public bool PrintBackReverse { get; set; }

        /// <summary>
        /// Tracker part most recently found under the pointer.
        /// </summary>
        public RectBorder CurrentRectBorder
        {
            get { return m_RectBorder; }
        }

        #region Constructor + Destructor
        /// <summary>
        /// m_OrigWidth is taken from the designer size before InitializeIDCard so the first layout
        /// is computed from it; with the 379 pixel default width, a horizontal card becomes 344 by
        /// 216 pixels and the control 379 by 251.
        /// </summary>
        public IDCard()
        {
            InitializeComponent();
            m_OrigWidth = Width;
            InitializeIDCard();
        }

        /// <summary>
        /// Finalizer that releases the shared pens and brushes.
        /// </summary>
        ~IDCard()
        {
            m_PenBlack.Dispose();
            m_PenWhite.Dispose();
            m_PenRed.Dispose();
            m_SolidBrushBlack.Dispose();
            m_SolidBrushWhite.Dispose();
        }
        #endregion Constructor + Destructor

        #region Initialisation of IDCardDesigner

        /// <summary>
        /// SetHeightAndWidth runs before the Resize handler is attached, so its own size change
        /// cannot reach IDCardResize, which needs the context that SetGraphicBuffer creates.
        /// </summary>
        private void InitializeIDCard()
        {
            m_SelectedElement = null;
            SetHeightAndWidth(true);

            Application.ApplicationExit += MemoryCleanup;
            Resize += IDCardResize;
        }

        /// <summary>
        /// Sets the context's maximum buffer one pixel beyond the control, matching the Width+1 by
        /// Height+1 area that OnPaint clears, then allocates the back buffer for the client area.
        /// </summary>
        private void SetGraphicBuffer()
        {
            m_GraphicManager = BufferedGraphicsManager.Current;
            m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
            m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
        }
        #endregion Initialisation of IDCardDesigner

        #region Functionality of IDCardDesigner

        /// <summary>
        /// Converts a control pixel position into tenths of a millimetre relative to the card's
        /// top-left. The multiplier is pixels per tenth millimetre: for a 344 pixel, 86 mm card it
        /// is 344 / 860 = 0.4, so pointer x 135 gives (135 - 35) / 0.4 = 250. Y also uses the
        /// width-based multiplier, and both results are truncated.
        /// </summary>
        private Point ConvertMousePosToMilimeter(int xPos, int yPos)
        {
            var multiplier = m_IdCardRect.Width / (m_IDCardWidth * 10);

            return new Point { X = (int)((xPos - RulerSizeWidth) / multiplier), Y = (int)((yPos - RulerSizeHeight) / multiplier) };

        }

        protected override void OnMouseMove(MouseEventArgs mouseEventArgs)
        {
            // During a press, Center subtracts the grab offset so that xPos and yPos become the
            // element's new top-left, clamped inside the card; edges and corners clamp the dragged
            // edge instead. The result goes out through MouseDrag, and no element geometry is
            // changed here.
            if (m_MouseDown)
            {
                var xPos = mouseEventArgs.X;
                var yPos = mouseEventArgs.Y;
                switch (m_RectBorder)
                {
                    case RectBorder.Center:
                        xPos -= m_DragOffset.X;
                        yPos -= m_DragOffset.Y;
                        EnsureObjectOnMove(ref xPos, ref yPos);
                        break;
                    case RectBorder.Left:
                    case RectBorder.LeftTop:
                    case RectBorder.RightTop:
                    case RectBorder.Right:
                    case RectBorder.RightBottom:
                    case RectBorder.LeftBottom:
                    case RectBorder.Bottom:
                    case RectBorder.Top:
                        EnsureObjectOnResize(ref xPos, ref yPos);
                        break;
                }
                if (MouseDrag != null && m_RectBorder != RectBorder.None)
                {
                    MouseDrag(m_SelectedElement, ConvertMousePosToMilimeter(xPos, yPos), m_RectBorder);
                }
            }
            else if (m_ElementSelected)
            {
                // With no button held, the tracker helper picks the cursor and stores the hovered
                // tracker part in m_RectBorder, which the next mouse down depends on.
                Cursor = RectTracker.TrackerCursor(m_SelectedElement, new Point(mouseEventArgs.X, mouseEventArgs.Y), ref m_RectBorder);
            }
        }

        protected override void OnMouseDown(MouseEventArgs mouseEventArgs)
        {
            // A click first tries to select, which is skipped when the pointer is on a tracker
            // part. It then records the grab offset for a left press and captures the aspect ratio
            // before any resize starts. m_MouseDown is set for any button.
            if (SelectElementEnable)
            {
                m_MouseDown = true;
                ElementSelected(mouseEventArgs.X, mouseEventArgs.Y);
                if (mouseEventArgs.Button == MouseButtons.Left && m_ElementSelected)
                {
                    // Both values are control pixels: the selection copy already includes the
                    // ruler offset, so the difference is the grab point inside the element.
                    m_DragOffset.X = mouseEventArgs.X - m_SelectedElement.ObjXPos;
                    m_DragOffset.Y = mouseEventArgs.Y - m_SelectedElement.ObjYPos;
                }
                SetPictureScaleFactor();
                Invalidate();
            }
        }
        protected override void OnMouseUp(MouseEventArgs mouseEventArgs)
        {
            // Ends any drag; the argument is not read, which lets OnMouseLeave pass null.
            m_MouseDown = false;
        }

        protected override void OnMouseLeave(EventArgs eventArgs)
        {
            // Leaving the control ends the drag, so a button released outside the control does not
            // leave m_MouseDown set.
            OnMouseUp(null);
        }

        /// <summary>
        /// Draws the card onto a print page in printer mode; the finally block restores screen mode
        /// even if drawing throws, because later paints depend on m_Printing being false.
        /// </summary>
        public void PrintIDCard(PrintPageEventArgs printEventArgs)
        {
            try
            {
                m_Printing = true;
                DrawElementsOnCard(printEventArgs.Graphics);

            }
            finally
            {
                m_Printing = false;
            }


        }
        #endregion Functionality of IDCardDesigner

        #region Drawing Methods

        protected override void OnPaint(PaintEventArgs paintEventArgs)
        {
            // The painting order decides what covers what: background, white rounded card, rulers,
            // elements with masked corners, then help lines and tracker handles. Everything goes
            // into the back buffer, which is copied to the screen in one step.
            var graphics = m_ManagedBackBuffer.Graphics;
            var backGroundColor = BackColor;

            // A transparent BackColor is replaced by the parent's colour, falling back to the
            // system control colour when the parent is transparent too.
            if (BackColor == Color.Transparent)
            {
                backGroundColor = Parent.BackColor;
                if (backGroundColor == Color.Transparent)
                {
                    backGroundColor = Color.FromKnownColor(KnownColor.Control);
                }
            }

            using (var brush = new SolidBrush(backGroundColor))
            {
                graphics.FillRectangle(brush, new RectangleF(0, 0, Width + 1, Height + 1));
            }
            // Must follow the background fill, because it paints the white card face that elements
            // are drawn on.
            MakeRoundCorners(graphics);

            if (ShowRulers)
            {
                SetRulers(graphics);
            }

            DrawElementsOnCard(graphics);

            // Help lines and handles come last so they stay visible over the elements.
            if (m_ElementSelected)
            {
                DrawHelpLines(graphics);
                RectTracker.DrawSelectionTrackers(graphics, m_SelectedElement);
            }

            m_ManagedBackBuffer.Render(paintEventArgs.Graphics);
        }
        #endregion Drawing Methods

        #region Events

        /// <summary>
        /// Releases the back buffer when the application exits.
        /// </summary>
        private void MemoryCleanup(object sender, EventArgs eventArgs)
        {
            if (m_ManagedBackBuffer != null) m_ManagedBackBuffer.Dispose();
        }

        private void IDCardResize(object sender, EventArgs eventArgs)
        {
            // Ignored while SetHeightAndWidth is resizing the control itself; otherwise the buffer
            // is reallocated for the new size and the layout recomputed without changing the
            // control size again.
            if (m_SetHeightAndWidthActive) return;

            m_GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
            m_ManagedBackBuffer = m_GraphicManager.Allocate(CreateGraphics(), ClientRectangle);
            // For a vertical card the control width spans the short side, so it is scaled back up
            // by the same constant SetHeightAndWidth divides by. A 251 pixel wide vertical control
            // gives round(216 × 1.5926) + 35 = 379, which reproduces the 344 by 216 card stood
            // upright.
            m_OrigWidth = m_CardOrientation == IDCardOrientationEnum.Vertical ? (int)Math.Round((Width - RulerSizeWidth) * 1.5925925925925926) + RulerSizeWidth : Width;

            SetHeightAndWidth(false);
            Invalidate();
        }

        #endregion Events

        #region Private Methods

        /// <summary>
        /// Sets the picture scale factor.
        /// </summary>
        private void SetPictureScaleFactor()
        {
            // For a 200 by 150 pixel selection this gives 1.33. Because this is floating-point
            // division, a zero height yields infinity, or NaN when the width is also zero.
            m_PictureScaleFactor = m_SelectedElement != null ? Math.Round((double)m_SelectedElement.ObjWidth / m_SelectedElement.ObjHeight, 2) : 1;
        }

        private void DrawElementsOnCard(Graphics cardGraphics)
        {
            // Elements are drawn in ascending Layer order so higher layers cover lower ones; equal
            // layers keep list order because OrderBy is stable. The orientation rotation is
            // applied first and the on-screen ruler translation second, because
            // ConvertElementToPrinting leaves out the ruler offset.
            if (m_ElementsList == null) return;

            SetOrientation(cardGraphics);

            List<dbIDCardElement> elementsList = m_ElementsList.OrderBy(n => n.Layer).ToList();

            if (!m_Printing)
            {   //If not printing in RD50, then translation for rule
                cardGraphics.TranslateTransform(RulerSizeWidth, RulerSizeHeight);
            }

            PrintAllElements(elementsList, cardGraphics);

            PrintDemoIfNoLicense(cardGraphics);

            //Reset the Graphics, so that it does not affect the corner drawning.
            cardGraphics.ResetTransform();

            // The corner masks use m_IdCardRect, which already contains the ruler offset, so they
            // are drawn after the reset; printing skips them.
            if (!m_Printing)
            {
                EnsureRoundCorners(cardGraphics);
            }
        }

        private void PrintDemoIfNoLicense(Graphics graphicsDrawingCanvas)
        {

            // The stamp appears only when printing without a license, never in the on-screen view.
            if (!LicenseToIDCard && m_Printing)
            {
                using (var myBrush = new SolidBrush(Color.Red))
                {
                    using (var myFont = new Font(FontFamily.GenericSansSerif, 50f, FontStyle.Regular, GraphicsUnit.Point))
                    {
                        // Angle in degrees whose sine is the short side over the long side:
                        // asin(54/86) ≈ 38.9°, and a vertical card uses 90 − 38.9 ≈ 51.1°.
                        var rotation = (float)(Math.Asin(54d / 86) / Math.PI) * 180;

                        if (m_CardOrientation == IDCardOrientationEnum.Vertical)
                            rotation = 90 - rotation;

                        graphicsDrawingCanvas.RotateTransform(rotation); // Rotates the text a little 

                        graphicsDrawingCanvas.DrawString("DEMO", myFont, myBrush, 50, -50);

                        // Clears the rotation together with any orientation transform;
                        // DrawElementsOnCard resets once more afterwards.
                        graphicsDrawingCanvas.ResetTransform();
                    }
                }
            }
        }

        /// <summary>
        /// For the back side with PrintBackReverse set, turns the content 180° about the card
        /// centre; every other case leaves the transform untouched.
        /// </summary>
        private void SetOrientation(Graphics cardGraphics)
        {
            // Set orientation on card 
            if (m_Printing)
            {
                if (PrintBackReverse)
                {
                    if (IDCardSide == IDCardSideEnum.Back)
                    {

                        // The card centre is taken from the printed card size in hundredths of an
                        // inch. The sequence translate, rotate 180, translate back turns the
                        // back side about that centre.
                        cardGraphics.TranslateTransform((float)(m_IDCardWidth * 10 / 2.54) / 2, (float)(m_IDCardHeight * 10 / 2.54) / 2);
                        cardGraphics.RotateTransform(180);
                        cardGraphics.TranslateTransform(-(float)(m_IDCardWidth * 10 / 2.54) / 2, -(float)(m_IDCardHeight * 10 / 2.54) / 2);
                    }
                }
            }
            else
            {
                if (PrintBackReverse)
                {

                    if (IDCardSide == IDCardSideEnum.Back)
                    {

                        // On screen the centre comes from the control size plus the ruler margin.
                        // For a 379 by 251 control it is (207, 143), the middle of the card
                        // spanning 35 to 379. After the ruler translation, card x 0 lands at 2 ×
                        // 207 − 35 = 379, the right edge. Integer division can shift the centre by
                        // half a pixel when the sum is odd.
                        cardGraphics.TranslateTransform((Width + RulerSizeWidth) / 2, (Height + RulerSizeHeight) / 2);
                        cardGraphics.RotateTransform(180);
                        cardGraphics.TranslateTransform((-(Width + RulerSizeWidth)) / 2, (-(Height + RulerSizeHeight)) / 2);
                    }
                }

            }

        }

        private void PrintAllElements(List<dbIDCardElement> elementsList, Graphics graphicsDrawingCanvas)
        {
            // Later elements in the list are painted over earlier ones.
            foreach (var cardElement in elementsList)
            {

                PrintElement(cardElement, graphicsDrawingCanvas);
            }
        }

        private void PrintElement(dbIDCardElement cardElement, Graphics graphicsDrawingCanvas)
        {

            // Inactive elements are skipped. Each kind is drawn from a new instance converted to
            // target units, so the conversion acts on that instance rather than on the list entry.
            if (cardElement.Active)
            {
                Rectangle rectangle;

                // Draw Graphics
                if (cardElement is dbIDCardGraphics)
                {
                    var cardElementGraphics = new dbIDCardGraphics(cardElement as dbIDCardGraphics);
                    ConvertElementToPrinting(cardElementGraphics);

                    // Draw Graphics with gradient
                    if (cardElementGraphics.UseGradientColor)
                    {

                        Gradient.DrawGradientStyle(graphicsDrawingCanvas, cardElementGraphics);

                    }
                    else
                    {
                        // Alpha is 255 minus Transparency; a shape other than Square or Round is
                        // not filled at all.
                        using (var brush = new SolidBrush(Color.FromArgb(AlphaMaxColor - cardElementGraphics.Transparency, cardElementGraphics.GradientColor1)))
                        {
                            rectangle = new Rectangle(cardElementGraphics.ObjXPos, cardElementGraphics.ObjYPos, cardElementGraphics.ObjWidth, cardElementGraphics.ObjHeight);

                            if (cardElementGraphics.Shape == ShapeEnum.Square)
                            {
                                graphicsDrawingCanvas.FillRectangle(brush, rectangle);
                            }
                            else if (cardElementGraphics.Shape == ShapeEnum.Round)
                            {
                                graphicsDrawingCanvas.FillEllipse(brush, rectangle);
                            }
                        }
                    }
                }

                //draw Picture

                else if (cardElement is dbIDCardPicture)
                {

                    var cardElementPicture = new dbIDCardPicture(cardElement as dbIDCardPicture);
                    ConvertElementToPrinting(cardElementPicture);
                    rectangle = new Rectangle(cardElementPicture.ObjXPos, cardElementPicture.ObjYPos, cardElementPicture.ObjWidth, cardElementPicture.ObjHeight);

                    Image img;
                    if (cardElementPicture.PersonPicture != null)
                    {
                        img = cardElementPicture.PersonPicture;


                    }
                    else
                    {
                        // Without a person picture, a placeholder bitmap of the converted element
                        // size is built, filled with the control colour and labelled in the
                        // centre. Bitmap needs a positive width and height, so the converted size
                        // must be at least one pixel.
                        var drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Center;
                        drawFormat.LineAlignment = StringAlignment.Center;
                        img = new Bitmap(cardElementPicture.ObjWidth, cardElementPicture.ObjHeight);

                        using (Graphics graph = Graphics.FromImage(img))
                        {
                            using (Brush bgColor = new SolidBrush(SystemColors.Control))
                            {
                                graph.FillRectangle(bgColor, 0, 0, cardElementPicture.ObjWidth, cardElementPicture.ObjHeight);
                                graph.DrawString("Billede", m_FontArial, m_SolidBrushBlack, cardElementPicture.ObjWidth / 2, cardElementPicture.ObjHeight / 2, drawFormat);

                            }
                        }
                    }


                    // The colour matrix starts as identity and Matrix33 scales alpha; for example,
                    // Transparency 51 gives 1 − 51/255 = 0.8.
                    var colorMatrix = new ColorMatrix();
                    var transpValue = 1.0f - cardElementPicture.Transparency / 255f;
                    colorMatrix.Matrix33 = transpValue;
                    var imageAttributes = new ImageAttributes();
                    imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);


                    // In print preview the placeholder is dropped, so a missing picture leaves its
                    // area empty.
                    if (PrintPreview && (cardElementPicture.PersonPicture == null))
                    {
                        img = null;
                    }

                    if (cardElementPicture.Shape == ShapeEnum.Square)
                    {

                        if (img != null)
                        {
                            graphicsDrawingCanvas.DrawImage(img, rectangle, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttributes);
                        }
                    }
                    else if (cardElementPicture.Shape == ShapeEnum.Round)
                    {
                        // Round pictures are clipped to the ellipse, and ResetClip afterwards
                        // stops that clip from affecting later elements.
                        var gp = new GraphicsPath();
                        gp.AddEllipse(cardElementPicture.ObjXPos, cardElementPicture.ObjYPos, cardElementPicture.ObjWidth, cardElementPicture.ObjHeight);
                        graphicsDrawingCanvas.Clip = new Region(gp);


                        if (img != null)
                        {
                            graphicsDrawingCanvas.DrawImage(img, rectangle, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttributes);
                        }

                        graphicsDrawingCanvas.ResetClip();
                    }
                }

                //Draw Text
                else if (cardElement is dbIDCardText)
                {

                    GraphicsUnit graphicsUnit;
                    var cardElementText = new dbIDCardText((cardElement as dbIDCardText));
                    // The stored point size is kept before the conversion runs.
                    float fontSize = cardElementText.TextFontSize;
                    ConvertElementToPrinting(cardElementText);
                    // Printing uses the stored size as points. On screen it becomes pixels: points
                    // × 25.4 / 72 gives millimetres, which are then multiplied by pixels per
                    // millimetre. A 10 pt font on a 344 pixel, 86 mm card is 10 × 25.4 / 72 × 4 ≈
                    // 14.1 pixels.
                    if (m_Printing)
                    {
                        graphicsUnit = GraphicsUnit.Point;
                    }
                    else
                    {
                        graphicsUnit = GraphicsUnit.Pixel;
                        var idCardProportion = m_IdCardRect.Width / m_IDCardWidth;
                        fontSize = (float)((cardElementText.TextFontSize * 25.4) * idCardProportion / 72);
                    }

                    using (var brush = new SolidBrush(Color.FromArgb(AlphaMaxColor - cardElementText.Transparency, cardElementText.TextColor)))
                    {
                        using (var font = new Font(cardElementText.TextFont, fontSize, cardElementText.TextStyle, graphicsUnit))
                        {
                            // NoWrap with no trimming keeps the text on a single line without an
                            // ellipsis.
                            var drawFormat = new StringFormat
                            {
                                Alignment = cardElementText.TextFormat.Alignment,
                                LineAlignment = cardElementText.TextFormat.LineAlignment,
                                Trimming = StringTrimming.None,
                                FormatFlags = StringFormatFlags.NoWrap
                            };

                            rectangle = new Rectangle(cardElementText.ObjXPos, cardElementText.ObjYPos, cardElementText.ObjWidth, cardElementText.ObjHeight);

                            graphicsDrawingCanvas.DrawString(cardElementText.TextField, font, brush, rectangle, drawFormat);

                            if (DrawBoxAroundText)
                            {
                                using (var pen = new Pen(new SolidBrush(cardElementText.TextColor)))
                                {
                                    graphicsDrawingCanvas.DrawRectangle(pen, cardElementText.ObjXPos, cardElementText.ObjYPos, cardElementText.ObjWidth, cardElementText.ObjHeight);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scales a copy's corner coordinates from tenths of a millimetre to the target, then
        /// recomputes width and height from them. Printing divides by 2.54 to get hundredths of an
        /// inch, so 250 becomes 98. On screen it multiplies by pixels per tenth millimetre and
        /// leaves out the ruler offset, which DrawElementsOnCard adds by translation, so 250
        /// becomes 100 at 0.4.
        /// </summary>
        private void ConvertElementToPrinting(dbIDCardElement element)
        {
            if (m_Printing)
            {
                element.ObjXPos = (int)Math.Round(element.ObjXPos / 2.54);
                element.ObjXPos2 = (int)Math.Round(element.ObjXPos2 / 2.54);
                element.ObjYPos = (int)Math.Round(element.ObjYPos / 2.54);
                element.ObjYPos2 = (int)Math.Round(element.ObjYPos2 / 2.54);
            }
            else
            {
                element.ObjXPos = (int)Math.Round((m_IdCardRect.Width / (m_IDCardWidth * 10)) * element.ObjXPos);
                element.ObjXPos2 = (int)Math.Round((m_IdCardRect.Width / (m_IDCardWidth * 10)) * element.ObjXPos2);
                element.ObjYPos = (int)Math.Round((m_IdCardRect.Height / (m_IDCardHeight * 10)) * element.ObjYPos);
                element.ObjYPos2 = (int)Math.Round((m_IdCardRect.Height / (m_IDCardHeight * 10)) * element.ObjYPos2);
            }

            // Width and height are taken from the rounded corners so they stay consistent with
            // those positions.
            element.ObjWidth = element.ObjXPos2 - element.ObjXPos;
            element.ObjHeight = element.ObjYPos2 - element.ObjYPos;
        }

        /// <summary>
        /// Works like the screen branch of ConvertElementToPrinting but adds the ruler offset,
        /// giving absolute control pixels for hit handling, tracker drawing and help lines, none of
        /// which use the translation; 250 becomes 0.4 × 250 + 35 = 135.
        /// </summary>
        private void ConvertElementToIDCard(dbIDCardElement element)
        {
            element.ObjXPos = (int)Math.Round((m_IdCardRect.Width / (m_IDCardWidth * 10)) * element.ObjXPos) + RulerSizeWidth;
            element.ObjXPos2 = (int)Math.Round((m_IdCardRect.Width / (m_IDCardWidth * 10)) * element.ObjXPos2) + RulerSizeWidth;
            element.ObjYPos = (int)Math.Round((m_IdCardRect.Height / (m_IDCardHeight * 10)) * element.ObjYPos) + RulerSizeHeight;
            element.ObjYPos2 = (int)Math.Round((m_IdCardRect.Height / (m_IDCardHeight * 10)) * element.ObjYPos2) + RulerSizeHeight;
            element.ObjWidth = element.ObjXPos2 - element.ObjXPos;
            element.ObjHeight = element.ObjYPos2 - element.ObjYPos;
        }

        private void SetRulers(Graphics canvas)
        {
            // Draws one tick per millimetre along the top and left margins: tall with a label
            // every 10, medium every 5, short otherwise. It first rounds pixels per millimetre to
            // a whole number and resizes m_IdCardRect to match, so ticks are evenly spaced. That
            // change persists into later conversions. At 344 by 216 pixels for 86 by 54 mm both
            // ratios are exactly 4 and nothing changes.
            var isBigInterval = false;
            double idCardWidthMultiplierTemp = Math.Round(m_IdCardRect.Width / m_IDCardWidth);
            double idCardHeightMultiplierTemp = Math.Round(m_IdCardRect.Height / m_IDCardHeight);

            m_IdCardRect.Width = (int)(idCardWidthMultiplierTemp * m_IDCardWidth);
            m_IdCardRect.Height = (int)(idCardHeightMultiplierTemp * m_IDCardHeight);

            int xstart, xstop, ystart, ystop;

            // The loop includes the card width itself, so an 86 mm side gets ticks 0 through 86.
            for (int i = 0; i < (m_IDCardWidth) + 1; i++)
            {
                xstart = xstop = (int)(i * idCardWidthMultiplierTemp) + RulerSizeWidth;

                if (i % 10 == 0)
                {
                    ystart = 18;
                    ystop = 29;
                    isBigInterval = true;
                }
                else if (i % 5 == 0)
                {
                    ystart = 22;
                    ystop = 29;
                }
                else
                {
                    ystart = 26;
                    ystop = 29;
                }

                //Draw Ruler
                canvas.DrawLine(m_PenBlack, xstart, ystart, xstop, ystop);

                if (isBigInterval)
                {
                    xstart = (i == 0) ? xstart - (int)m_FontArial.Size / 2 : xstart - (int)m_FontArial.Size;
                    canvas.DrawString(i.ToString(), m_FontArial, m_SolidBrushBlack, xstart, 0);
                    isBigInterval = false;
                }
            }

            for (int i = 0; i < (m_IDCardHeight) + 1; i++)
            {
                ystart = ystop = (int)(i * idCardHeightMultiplierTemp) + RulerSizeHeight;

                if (i % 10 == 0)
                {
                    xstart = 18;
                    xstop = 29;
                    isBigInterval = true;
                }
                else if (i % 5 == 0)
                {
                    xstart = 22;
                    xstop = 29;
                }
                else
                {
                    xstart = 26;
                    xstop = 29;
                }
                //Draw Ruler
                canvas.DrawLine(m_PenBlack, xstart, ystart, xstop, ystop);

                if (isBigInterval)
                {
                    xstart = (i == 0) ? ((int)m_FontArial.Size) - 2 : 0;
                    canvas.DrawString(i.ToString(), m_FontArial, m_SolidBrushBlack, xstart, ystart - m_FontArial.Size);
                    isBigInterval = false;
                }
            }

        }

        /// <summary>
        /// This draws two lines above and under the markes object and
        /// two lines on each side of the marked element to help aligning elements accurately
        /// </summary>
        private void DrawHelpLines(Graphics canvas)
        {

            // Draws red marks on both rulers at the element's edges, then guide lines from the
            // rulers to 3 pixels past the element's far side. Translucent solid black under
            // translucent white dashes gives alternating dark and light segments.
            if (m_SelectedElement == null)
                return;
            // The element is fetched again from the list by its Layer. If no entry has that
            // Layer, no help lines are drawn.
            var index = m_ElementsList.FindIndex(n => n.Layer == m_SelectedElement.Layer);
            if (index >= 0)
            {
                if (m_ElementsList[index] is dbIDCardGraphics)
                {
                    // Re-copying from the list replaces the screen copy, so edits made to the list
                    // entry appear in these help lines and in the tracker handles drawn right
                    // after.
                    m_SelectedElement = new dbIDCardGraphics(m_ElementsList[index] as dbIDCardGraphics);
                }
                else if (m_ElementsList[index] is dbIDCardText)
                {
                    m_SelectedElement = new dbIDCardText(m_ElementsList[index] as dbIDCardText);
                }
                else if (m_ElementsList[index] is dbIDCardPicture)
                {
                    m_SelectedElement = new dbIDCardPicture(m_ElementsList[index] as dbIDCardPicture);
                }
                else
                    return;

                ConvertElementToIDCard(m_SelectedElement);

                int xstart;
                int xstop;
                int ystart = 18;
                int ystop = ystart + 15;
                var penBlack = new Pen(Color.FromArgb(160, 0, 0, 0));
                var penWhite = new Pen(Color.FromArgb(160, 255, 255, 255));
                penWhite.DashStyle = DashStyle.Custom;
                penWhite.DashPattern = new float[] { 2, 4 };

                //X-Akse
                canvas.DrawLine(m_PenRed, m_SelectedElement.ObjXPos, ystart, m_SelectedElement.ObjXPos, ystop);
                canvas.DrawLine(m_PenRed, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth, ystart, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth, ystop); ystop++;
                canvas.DrawLine(penBlack, m_SelectedElement.ObjXPos, ystop, m_SelectedElement.ObjXPos, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight + 3);
                canvas.DrawLine(penWhite, m_SelectedElement.ObjXPos, ystop, m_SelectedElement.ObjXPos, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight + 3);
                canvas.DrawLine(penBlack, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth, ystop, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight + 3);
                canvas.DrawLine(penWhite, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth, ystop, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight + 3);

                //Y-Akse
                xstart = 18;
                xstop = xstart + 15;
                canvas.DrawLine(m_PenRed, xstart, m_SelectedElement.ObjYPos, xstop, m_SelectedElement.ObjYPos);
                canvas.DrawLine(m_PenRed, xstart, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight, xstop, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight); xstop++;
                canvas.DrawLine(penBlack, xstop, m_SelectedElement.ObjYPos, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth + 3, m_SelectedElement.ObjYPos);
                canvas.DrawLine(penWhite, xstop, m_SelectedElement.ObjYPos, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth + 3, m_SelectedElement.ObjYPos);
                canvas.DrawLine(penBlack, xstop, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth + 3, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight);
                canvas.DrawLine(penWhite, xstop, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight, m_SelectedElement.ObjXPos + m_SelectedElement.ObjWidth + 3, m_SelectedElement.ObjYPos + m_SelectedElement.ObjHeight);

                penWhite.Dispose();
                penBlack.Dispose();
            }
        }


        private void SetHeightAndWidth(bool includeFormSize)
        {
            // Derives the card's pixel size from m_OrigWidth minus the ruler margin, then sets the
            // card rectangle and millimetre sizes for the orientation. The width expression
            // divides and multiplies by the same constant, so its only effect is rounding, and the
            // height is the width divided by that constant. m_OrigWidth 379 gives 344 and 216: a
            // 344 by 216 card when horizontal, 216 by 344 when vertical. An orientation matching
            // neither branch leaves every field unchanged.
            try
            {
                m_SetHeightAndWidthActive = true;
                int idCardWidthPixel = (int)Math.Round((((m_OrigWidth - RulerSizeWidth) * 1.0 / 1.5925925925925926) * 1.5925925925925926));
                int idCardHeightPixel = (int)Math.Round(idCardWidthPixel * 1.0 / 1.5925925925925926);
                if (m_CardOrientation == IDCardOrientationEnum.Horizontal)
                {
                    m_IdCardRect = new Rectangle(RulerSizeWidth, RulerSizeHeight, idCardWidthPixel, idCardHeightPixel);
                    m_IDCardHeight = IDCardShortSide;
                    m_IDCardWidth = IDCardLongSide;

                    // Resizing the control here raises Resize; the active flag makes IDCardResize
                    // ignore it, and the buffer is rebuilt directly.
                    if (includeFormSize)
                    {
                        Width = idCardWidthPixel + RulerSizeWidth;
                        Height = idCardHeightPixel + RulerSizeHeight;
                        SetGraphicBuffer();
                    }
                }
                else if (m_CardOrientation == IDCardOrientationEnum.Vertical)
                {
                    m_IdCardRect = new Rectangle(RulerSizeWidth, RulerSizeHeight, idCardHeightPixel, idCardWidthPixel);
                    m_IDCardHeight = IDCardLongSide;
                    m_IDCardWidth = IDCardShortSide;

                    if (includeFormSize)
                    {
                        Width = idCardHeightPixel + RulerSizeWidth;
                        Height = idCardWidthPixel + RulerSizeHeight;
                        SetGraphicBuffer();
                    }

                }

            }
            finally
            {
                m_SetHeightAndWidthActive = false;
            }

        }

        private void MakeRoundCorners(Graphics canvas)
        {
            // Builds the outline from four corner arcs, clockwise from top-left, pulling the right
            // and bottom arcs in by one pixel so they end on the rectangle's last column and row,
            // and fills it white as the card face.
            m_CardOutline = new GraphicsPath();

            m_CardOutline.AddArc(m_IdCardRect.Left, m_IdCardRect.Top, CardRadius, CardRadius, 180, 90);
            m_CardOutline.AddArc((m_IdCardRect.Left + m_IdCardRect.Width - 1) - CardRadius, m_IdCardRect.Top,
                CardRadius, CardRadius, 270, 90);
            m_CardOutline.AddArc((m_IdCardRect.Left + m_IdCardRect.Width - 1) - CardRadius,
                (m_IdCardRect.Top + m_IdCardRect.Height - 1) - CardRadius, CardRadius, CardRadius, 0, 90);
            m_CardOutline.AddArc(m_IdCardRect.Left, (m_IdCardRect.Top + m_IdCardRect.Height - 1) - CardRadius, CardRadius, CardRadius, 90, 90);
            m_CardOutline.CloseFigure();

            canvas.FillPath(m_SolidBrushWhite, m_CardOutline);
        }

        private void EnsureRoundCorners(Graphics canvas)
        {
            // Paints the small areas between each corner arc and the rectangle corner in
            // BackColor, hiding element pixels drawn outside the rounded outline; the wedges use
            // the same arc boxes as MakeRoundCorners.
            SolidBrush backColorBrush = new SolidBrush(BackColor);
            //Top Left Corner

            GraphicsPath gpTopLeft = new GraphicsPath();
            gpTopLeft.AddLine(m_IdCardRect.Left, m_IdCardRect.Top, m_IdCardRect.Left + CardRadius, m_IdCardRect.Top);
            gpTopLeft.AddLine(m_IdCardRect.Left, m_IdCardRect.Top, m_IdCardRect.Left, m_IdCardRect.Top + CardRadius);
            gpTopLeft.AddArc(m_IdCardRect.Left, m_IdCardRect.Top, CardRadius, CardRadius, 180, 90);
            gpTopLeft.CloseFigure();
            canvas.FillPath(backColorBrush, gpTopLeft);

            //Top right corner
            GraphicsPath gpToprRight = new GraphicsPath();
            gpToprRight.AddLine(m_IdCardRect.Right, m_IdCardRect.Top, m_IdCardRect.Right - CardRadius, m_IdCardRect.Top);
            gpToprRight.AddArc(m_IdCardRect.Right - CardRadius - 1, m_IdCardRect.Top, CardRadius, CardRadius, 270, 90);
            gpToprRight.AddLine(m_IdCardRect.Right, m_IdCardRect.Top + CardRadius, m_IdCardRect.Right, m_IdCardRect.Top);
            gpToprRight.CloseFigure();
            canvas.FillPath(backColorBrush, gpToprRight);

            //Bottom left corner
            GraphicsPath gpBottomLeft = new GraphicsPath();
            gpBottomLeft.AddLine(m_IdCardRect.Left, m_IdCardRect.Bottom - CardRadius, m_IdCardRect.Left, m_IdCardRect.Bottom);
            gpBottomLeft.AddLine(m_IdCardRect.Left, m_IdCardRect.Bottom, m_IdCardRect.Left + CardRadius, m_IdCardRect.Bottom);
            gpBottomLeft.AddArc(m_IdCardRect.Left, m_IdCardRect.Top + m_IdCardRect.Height - 1 - CardRadius, CardRadius, CardRadius, 90, 90);
            gpBottomLeft.CloseFigure();
            canvas.FillPath(backColorBrush, gpBottomLeft);

            //Bottom Right corner
            GraphicsPath gpBottomRight = new GraphicsPath();
            gpBottomRight.AddLine(m_IdCardRect.Right, m_IdCardRect.Bottom, m_IdCardRect.Right, m_IdCardRect.Bottom - CardRadius);
            gpBottomRight.AddArc(m_IdCardRect.Right - CardRadius - 1, m_IdCardRect.Bottom - CardRadius - 1, CardRadius, CardRadius, 0, 90);
            gpBottomRight.AddLine(m_IdCardRect.Right, m_IdCardRect.Bottom, m_IdCardRect.Right - CardRadius, m_IdCardRect.Bottom);
            gpBottomRight.CloseFigure();
            canvas.FillPath(backColorBrush, gpBottomRight);
        }

        /// <summary>
        /// Clamps the new top-left so the element fits inside the card: with the card spanning 35
        /// to 379 and a 100 pixel wide element, x 300 becomes 279. With no selection the cursor is
        /// reset and nothing is clamped.
        /// </summary>
        private void EnsureObjectOnMove(ref int mouseXPos, ref int mouseYPos)
        {
            if (m_SelectedElement == null)
            {
                Cursor = Cursors.Default;
                return;
            }

            // Are you moving into the wall horizontwise
            if (mouseXPos < m_IdCardRect.Left)
                mouseXPos = m_IdCardRect.Left;
            else if (mouseXPos + m_SelectedElement.ObjWidth > m_IdCardRect.Right)
                mouseXPos = m_IdCardRect.Right - m_SelectedElement.ObjWidth;

            // Are you moving into the wall vertically
            if (mouseYPos < m_IdCardRect.Top)
                mouseYPos = m_IdCardRect.Top;
            else if (mouseYPos + m_SelectedElement.ObjHeight > m_IdCardRect.Bottom)
                mouseYPos = m_IdCardRect.Bottom - m_SelectedElement.ObjHeight;
        }

        /// <summary>
        /// Clamps the pointer for the dragged edge or corner: each dragged edge stays at least one
        /// pixel from the opposite edge and inside the card, and a corner applies the rules of both
        /// its edges.
        /// </summary>
        private void EnsureObjectOnResize(ref int mouseXPos, ref int mouseYPos)
        {
            if (m_SelectedElement == null)
            {
                Cursor = Cursors.Default;
                return;
            }

            if (m_RectBorder == RectBorder.LeftTop || m_RectBorder == RectBorder.RightTop || m_RectBorder == RectBorder.Top)
            {
                if (mouseYPos > m_SelectedElement.ObjYPos2 - 1)
                    mouseYPos = m_SelectedElement.ObjYPos2 - 1;
                else if (mouseYPos < m_IdCardRect.Top)
                    mouseYPos = m_IdCardRect.Top;
            }

            if (m_RectBorder == RectBorder.RightTop || m_RectBorder == RectBorder.RightBottom || m_RectBorder == RectBorder.Right)
            {
                if (mouseXPos < m_SelectedElement.ObjXPos + 1)
                    mouseXPos = m_SelectedElement.ObjXPos + 1;
                else if (mouseXPos > m_IdCardRect.Right)
                    mouseXPos = m_IdCardRect.Right;
            }

            if (m_RectBorder == RectBorder.LeftBottom || m_RectBorder == RectBorder.RightBottom || m_RectBorder == RectBorder.Bottom)
            {
                if (mouseYPos < m_SelectedElement.ObjYPos + 1)
                    mouseYPos = m_SelectedElement.ObjYPos + 1;
                else if (mouseYPos > m_IdCardRect.Bottom)
                    mouseYPos = m_IdCardRect.Bottom;
            }

            if (m_RectBorder == RectBorder.LeftTop || m_RectBorder == RectBorder.LeftBottom || m_RectBorder == RectBorder.Left)
            {
                if (mouseXPos > m_SelectedElement.ObjXPos2 - 1)
                    mouseXPos = m_SelectedElement.ObjXPos2 - 1;
                else if (mouseXPos < m_IdCardRect.Left)
                    mouseXPos = m_IdCardRect.Left;
            }


            // Corner drags of pictures then derive one coordinate from the other with
            // m_PictureScaleFactor, keeping the ratio from mouse down. For LeftTop with ratio 1.33
            // and ObjYPos2 300, pointer y 150 gives height 150 and width round(150 × 1.33) = 200,
            // so x = ObjXPos2 − 200. Past the card edge, that coordinate is clamped and the other
            // is recomputed from the element's current extent. Edge drags are not adjusted.
            if (m_SelectedElement is dbIDCardPicture)
            {
                switch (m_RectBorder)
                {
                    case RectBorder.LeftTop:
                        mouseXPos = m_SelectedElement.ObjXPos2 - (int)Math.Round((m_SelectedElement.ObjYPos2 - mouseYPos) * m_PictureScaleFactor);
                        if (mouseXPos < m_IdCardRect.Left)
                        {
                            mouseXPos = m_IdCardRect.Left;
                            mouseYPos = m_SelectedElement.ObjYPos2 - (int)Math.Round((m_SelectedElement.ObjXPos2 - m_SelectedElement.ObjXPos) / m_PictureScaleFactor);
                        }
                        break;
                    case RectBorder.RightTop:
                        mouseYPos = m_SelectedElement.ObjYPos2 - (int)Math.Round((mouseXPos - m_SelectedElement.ObjXPos) / m_PictureScaleFactor);
                        if (mouseYPos < m_IdCardRect.Top)
                        {
                            mouseYPos = m_IdCardRect.Top;
                            mouseXPos = m_SelectedElement.ObjXPos + (int)Math.Round((m_SelectedElement.ObjYPos2 - m_SelectedElement.ObjYPos) * m_PictureScaleFactor);
                        }
                        break;
                    case RectBorder.LeftBottom:
                        mouseXPos = m_SelectedElement.ObjXPos2 - (int)Math.Round((mouseYPos - m_SelectedElement.ObjYPos) * m_PictureScaleFactor);
                        if (mouseXPos < m_IdCardRect.Left)
                        {
                            mouseXPos = m_IdCardRect.Left;
                            mouseYPos = m_SelectedElement.ObjYPos + (int)Math.Round((m_SelectedElement.ObjXPos2 - m_SelectedElement.ObjXPos) / m_PictureScaleFactor);
                        }
                        break;
                    case RectBorder.RightBottom:
                        mouseYPos = m_SelectedElement.ObjYPos + (int)Math.Round((mouseXPos - m_SelectedElement.ObjXPos) / m_PictureScaleFactor);
                        if (mouseYPos > m_IdCardRect.Bottom)
                        {
                            mouseYPos = m_IdCardRect.Bottom;
                            mouseXPos = m_SelectedElement.ObjXPos + (int)Math.Round((m_SelectedElement.ObjYPos2 - m_SelectedElement.ObjYPos) * m_PictureScaleFactor);
                        }
                        break;
                }
            }

        }

        private void MouseOverElement(int mouseXpos, int mouseYpos)
        {

            // Hit-tests in tenths of a millimetre against the list entries and selects the hit
            // with the smallest area from its corner coordinates, so a small element over a large
            // one wins. Ties keep the earlier entry, and a zero-area first hit sets no minimum, so
            // the next hit replaces it. No hit clears the selection, and each assignment goes
            // through SelectedElement.
            var foundCardElementsList = new List<dbIDCardElement>();

            Point point = ConvertMousePosToMilimeter(mouseXpos, mouseYpos);
            mouseXpos = point.X;
            mouseYpos = point.Y;

            // Find matching graphics and text
            foreach (var element in m_ElementsList)
            {
                if (mouseXpos >= element.ObjXPos && mouseXpos <= (element.ObjXPos + element.ObjWidth) && mouseYpos >= element.ObjYPos && mouseYpos <= (element.ObjYPos + element.ObjHeight))
                {
                    foundCardElementsList.Add(element);
                }
            }

            if (foundCardElementsList.Count > 0)
            {
                var smallestHits = 0;
                foreach (var element in foundCardElementsList)
                {
                    if (smallestHits == 0)
                    {
                        SelectedElement = element;
                        smallestHits = (element.ObjXPos2 - element.ObjXPos) * (element.ObjYPos2 - element.ObjYPos);
                    }
                    else
                    {
                        var areaHits = (element.ObjXPos2 - element.ObjXPos) * (element.ObjYPos2 - element.ObjYPos);
                        if (areaHits < smallestHits)
                        {
                            SelectedElement = element;
                            smallestHits = areaHits;
                        }
                    }
                }

            }
            // if there are no match
            else
            {
                SelectedElement = null;
            }
        }

        private void ElementSelected(int xPos, int yPos)
        {
            // A press on a tracker part keeps the current selection so the drag can start;
            // otherwise the hit test runs and listeners receive the selected Layer or -1.
            if (m_RectBorder != RectBorder.None)
                return;
            MouseOverElement(xPos, yPos);
            if (ElementSelectedOnCard == null)
                return;

            if (m_ElementSelected == true)
            {
                ElementSelectedOnCard(this, m_SelectedElement.Layer);
            }
            else
            {
                ElementSelectedOnCard(this, -1);
            }

        }
        #endregion Private Methods

        #region Public Methods

        public void RedrawIDCard()
        {
            Invalidate();
        }

        public void UpdateElement(dbIDCardElement element, bool redraw)
        {
            // Replaces the list entry with the same Layer by the given element, but only when both
            // are the same subtype; a missing Layer or a type mismatch changes nothing. The
            // element then becomes the selection, which stores a converted new instance while the
            // list keeps the passed one.
            var isElementUpdated = false;
            var index = m_ElementsList.FindIndex(n => n.Layer == element.Layer);
            if (index >= 0)
            {
                if (element is dbIDCardGraphics)
                {
                    if (ElementList[index] is dbIDCardGraphics)
                    {
                        isElementUpdated = true;
                    }
                }
                else if (element is dbIDCardPicture)
                {

                    if (ElementList[index] is dbIDCardPicture)
                    {
                        isElementUpdated = true;
                    }
                }
                else if (element is dbIDCardText)
                {

                    if (ElementList[index] is dbIDCardText)
                    {
                        isElementUpdated = true;
                    }
                }

                if (isElementUpdated)
                {
                    SelectedElement = m_ElementsList[index] = element;
                    if (redraw)
                    {
                        Invalidate();
                    }
                }
            }

        }

        public void SetFocusToElement(int layer)
        {
            // Selects the first element with the given Layer; no match leaves the selection and
            // the display unchanged.
            List<dbIDCardElement> elementsList = m_ElementsList.Where(n => n.Layer == layer).ToList();
            if (elementsList.Count > 0)
            {
                SelectedElement = elementsList[0];
                Invalidate();
            }
        }

        public dbIDCardElement GetCurrentSelectedElement()
        {
            // Returns the copy in control pixels, not the list entry.
            return m_SelectedElement;
        }
        #endregion Public methods

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the pens and brushes are released by the
            // finalizer and the back buffer by MemoryCleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup; its 379 by 251 size is the starting value the constructor copies into
        /// m_OrigWidth.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            DoubleBuffered = true;
            Name = "IDCard";
            Size = new Size(379, 251);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code

    }
}
