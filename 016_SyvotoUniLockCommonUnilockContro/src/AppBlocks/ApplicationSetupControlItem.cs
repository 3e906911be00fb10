/*
 * Draws one status tile: a gradient background with a border, a small node-status indicator in the
 * top-right corner, an optional image and the tile's text. Painting is composed in an off-screen
 * bitmap and copied to the screen in one call. The image comes from the tile's own ImageList or,
 * when that is null, from a parent implementing IImageContainer. Both the image and the text
 * positions follow TextPlacement. Setting Status updates the indicator and invalidates the tile,
 * so the next paint shows the new state.
 */
namespace Syvoto.UniLock.Common.UnilockControls.AppBlocks
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Diagnostics.PerformanceData;
    using System.Runtime.CompilerServices;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.SharedLibrary.Tracing;
    using Image = System.Drawing.Image;
    using System.Drawing.Drawing2D;

    public class ApplicationSetupControlItem : Control, IStatusItem
    {
        /// <summary>
        /// Created on the first paint from the width at that moment and reused on later paints.
        /// </summary>
        private LinearGradientBrush m_gradientBrush = null;
        /// <summary>
        /// Not added to Controls here; its look is copied into the tile's bitmap with DrawToBitmap
        /// on each paint.
        /// </summary>
        private StatusIndicator m_indicator;
        private Pen m_borderPen = null;

        public ULNodeStatus Status
        {
            get { return m_indicator.NodeStatus; }
            set 
            { 
                // Refresh repaints only the indicator. Invalidate makes the tile's own OnPaint
                // copy the indicator with the new status.
                m_indicator.NodeStatus = value;
                m_indicator.Refresh();
                this.Invalidate();
            }
        }

        [DefaultValue(8)]
        public int IndicatorSize { get; set; }

        /// <summary>
        /// Default True!
        /// When true ApplicationSetupControl will automatically calcualte and set the Location property
        /// of the control based on the ControlDirection property. Defualt Top,Left
        /// You may set it manually but it will be overridden the next time OnPaint is called
        /// </summary>
        [DefaultValue(true)]
        public bool AutomaticLocation { get; set; }

        /// <summary>
        /// when true the Image Will be drawn First and then text located but moves accordingly!
        /// </summary>
        public bool TextLocationRelativeToImage { get; set; }

        public ImageList ImageList { get; set; }

        public int ImageIndex { get; set; }
        
        public ApplicationSetupControlItem()
        {
            this.TextLocationRelativeToImage = false;
            this.TextPlacement = TextLocation.Centered;
            this.DoubleBuffered = true;
            // -1 means no image, so OnPaint skips ApplyImage.
            this.ImageIndex = -1;
            this.IndicatorSize = 8;
            this.Padding = new Padding(10);
            this.AutomaticLocation = true;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.m_borderPen = new Pen(SystemBrushes.ActiveBorder, 2.0f);
            this.m_indicator = StatusIndicator.CreateForView(IndicatorType.NodeStatus);
            this.m_indicator.NodeStatus = ULNodeStatus.Disconnected;
            this.m_indicator.BackColor = System.Drawing.SystemColors.Menu;
            this.m_indicator.Size = new System.Drawing.Size(IndicatorSize, IndicatorSize);
            // Places the indicator at the right edge minus half the padding, using the Width the
            // control has at construction.
            this.m_indicator.Location = new Point(this.Width - m_indicator.Size.Width - Padding.All / 2, Padding.All / 2);
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(Point.Empty, this.Size);
            // This is the same position the constructor gives the indicator, recomputed from the
            // current width. With Width 200, IndicatorSize 8 and Padding 10 it is (187, 5).
            Rectangle indicatorRectangle = new Rectangle(new Point() { X = this.Width - this.IndicatorSize - this.Padding.All / 2, Y = this.Padding.All / 2 }, Size);

            if (m_gradientBrush == null)
            {
                m_gradientBrush = new LinearGradientBrush(new Point(0, 0), new Point(Width, 0), SystemColors.ButtonFace, SystemColors.ButtonHighlight);
            }

            using (Bitmap buffer = new Bitmap(Width, Height))
            {
                Graphics bufferGraphic = Graphics.FromImage(buffer);
                bufferGraphic.FillRectangle(m_gradientBrush, rect);
                bufferGraphic.DrawRectangle(m_borderPen, rect); 
                // The indicator is drawn before the image and text, so they paint over it where
                // they overlap.
                this.m_indicator.DrawToBitmap(buffer, indicatorRectangle);
                Point imageLocation = Point.Empty;
                //Apply the ImaegIndex to an image when set!
                if (this.ImageIndex >= 0)
                {
                    imageLocation = this.ApplyImage(ref bufferGraphic);
                }
                // When TextLocationRelativeToImage is false, the image position is ignored and the
                // text uses the fixed offsets from GetTextLocation.
                bufferGraphic.DrawString(Text, SystemFonts.DefaultFont, SystemBrushes.MenuText, GetTextLocation(ref bufferGraphic, this.TextLocationRelativeToImage?imageLocation:Point.Empty));
                e.Graphics.DrawImageUnscaled(buffer, Point.Empty);
            }
        }
        /// <summary>
        /// Applys an image [if any provided ImageList or AssociatedImageList ]
        /// at the specified location 
        /// </summary>
        protected Point ApplyImage(ref Graphics G)
        {
            Image myImage = null;
            Point imageLocation = Point.Empty;
            try
            {
                // The tile's own ImageList wins; GetAssociatedImage is consulted only when that
                // list is null.
                myImage = ImageList == null ? GetAssociatedImage() : ImageList.Images[ImageIndex];
                if (myImage == null)
                    return imageLocation;
                //maybe one does it for u!
                //try to get associated image container
                imageLocation = this.GetImageLocation(ref G, myImage.Size);
                G.DrawImageUnscaled(myImage, imageLocation);
            }
            catch (System.NotImplementedException nex)
            {
                // Reached when GetImageLocation throws for a TextPlacement other than Centered or
                // TopLeft. imageLocation is still (0,0) then, so a red box the size of the image
                // marks the top-left corner.
                G.FillRectangle(Brushes.Red, new Rectangle(imageLocation, myImage.Size));
            }
            finally 
            {
                // The fetched image is disposed after drawing, whether the draw succeeded or the
                // red box was used.
                if (myImage != null)
                    myImage.Dispose();
            }
            return imageLocation;
        }
        /// <summary>
        /// Gets the associated unique Instance of image! [caller will need to dispose of it !]
        /// </summary>
        public Image GetAssociatedImage()
        {
            Image result = null;
            if (this.Parent != null)
            {
                // Returns null when there is no parent or the parent is not an IImageContainer.
                // ApplicationSetupControl is such a container, and its setter keeps its ImageList
                // non-null.
                IImageContainer container = this.Parent as IImageContainer;
                if (container != null)
                {
                    result = container.ImageList.Images[this.ImageIndex];
                }
            }
            return result;
        }
        public TextLocation TextPlacement { get; set; }

        [System.ComponentModel.DefaultValue(32),
                System.ComponentModel.Category("Appearance")]
        public int TextIndentation
        {
            get;
            set;
        }

        private PointF GetTextLocation(ref Graphics graphicDC, Point imageLocation)
        {
            PointF drawPoint = PointF.Empty; //when not defiend will be in the last corner;
            SizeF measureSize = graphicDC.MeasureString(this.Text, this.Font);
            switch (this.TextPlacement)
            {
                case TextLocation.Centered:
                    // Example: Padding 10, TextIndentation 0, Height 60 and a text height of 13
                    // give X 10 and Y 30 - 6.5 = 23.5.
                    drawPoint = new PointF(this.Padding.All + TextIndentation, this.Height / 2 - measureSize.Height / 2);
                    break;
                case TextLocation.TopLeft:
                    //implmeneted for accomodated with image
                    if (imageLocation != Point.Empty)
                    {
                        if (this.ImageIndex >= 0)
                        {
                            // Fetches the image again only to read its height, then disposes it.
                            Image myImage = this.ImageList != null ? this.ImageList.Images[this.ImageIndex] : this.GetAssociatedImage();
                            drawPoint = new PointF() { X = this.TextIndentation + this.Padding.All, Y = imageLocation.Y + myImage.Height / 2 - measureSize.Height / 2 };
                            myImage.Dispose();
                        }
                    }
                    else
                        drawPoint = new PointF(this.Padding.All + TextIndentation, this.Padding.All);
                    break;
                default:
                    // Any other placement throws here, and OnPaint does not catch this exception.
                    throw new NotImplementedException(string.Format("The locationt type {0} is not implemented!!", this.TextPlacement.ToString()));
            }
            return drawPoint;
        }
        private Point GetImageLocation(ref Graphics g, Size ImgSize)
        {
            Point drawPoint = Point.Empty;
            switch (this.TextPlacement)
            {
                case TextLocation.Centered:
                    // The image sits at the left padding, centred vertically: Height 60 and a
                    // 16-pixel image give (10, 22).
                    drawPoint = new Point() { X = this.Padding.All, Y = this.Height / 2 - ImgSize.Height / 2 };
                    break;
                case TextLocation.TopLeft:
                    drawPoint = new Point() { X = this.Padding.All, Y = this.Padding.All};
                    break;
                default:
                    throw new NotImplementedException(string.Format("The locationt type {0} is not implemented!!", this.TextPlacement.ToString()));
            }
            return drawPoint;
        }
    }

}
