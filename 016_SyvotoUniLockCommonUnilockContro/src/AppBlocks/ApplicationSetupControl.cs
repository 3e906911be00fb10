/*
 * Hosts setup tiles and lays them out during its own paint pass. Each child that is an
 * ApplicationSetupConnectionControlItem or an ApplicationSetupControlItem and has
 * AutomaticLocation set is placed in a row or a column, depending on ControlDirection. The control
 * also exposes an ImageList through IImageContainer, so child tiles without their own list can
 * fetch images from it by index.
 */
namespace Syvoto.UniLock.Common.UnilockControls.AppBlocks
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;

    [DesignTimeVisible(true)]
    [DescriptionAttribute("Application Setup controller")]//decribeong the control class with the instance purpose...
    [ToolboxBitmap(typeof(ApplicationSetupControl), "IMG_153_APPCONFIG_TOOLBOX_ICON.png")]
    public class ApplicationSetupControl : Control, ISupportInitialize, IImageContainer
    {
        /// <summary>
        /// Horizontal advances tiles left to right; any other value stacks them top to bottom.
        /// </summary>
        public ControlItemDirection ControlDirection { get; set; }

        private ImageList m_imageList;

        public ApplicationSetupControl()
        {
            this.ControlDirection = ControlItemDirection.Horizontal;
            //Provide the default Image List!!
            m_imageList = new ImageList();
            // This default list is used until a caller assigns another one. The setter refuses
            // null, so children that read the list through IImageContainer never get null here.
            m_imageList.ColorDepth = ColorDepth.Depth32Bit;
            m_imageList.ImageSize = new Size(16, 16);
            m_imageList.TransparentColor = System.Drawing.SystemColors.ActiveCaption;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Layout starts at (10,10), and each auto-placed child moves the cursor by its size
            // plus 5. With Horizontal and two tiles 100 wide, they land at X 10 and X 115.
            int offset = 10;//location offset
            Point startingPosition = new Point(offset, offset);
            foreach (Control controlItem in this.Controls)
            {
                // Children of other types, and tiles with AutomaticLocation false, keep their own
                // Location and do not advance the cursor.
                bool automaticLocation = false;
                if (controlItem is ApplicationSetupConnectionControlItem)
                    automaticLocation = (controlItem as ApplicationSetupConnectionControlItem).AutomaticLocation;
                else if (controlItem is ApplicationSetupControlItem)
                    automaticLocation = (controlItem as ApplicationSetupControlItem).AutomaticLocation;
                if (automaticLocation)
                {
                    controlItem.Location = startingPosition;
                    switch (this.ControlDirection)
                    {
                        case ControlItemDirection.Horizontal:
                            startingPosition.X += controlItem.Width + 5;//offset for margin
                            break;
                        default:
                            startingPosition.Y += controlItem.Height + 5;
                            break;
                    }
                } 
            }
        }


        #region ISupportInitialize Members
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion
        [DescriptionAttribute("The ImageList used by sub control elemnts to get their image from "+
        "The default ImageList for this control uses 16x16 32-bit images with SystemColor.ActiveCaption as transparent color")]
        public ImageList ImageList
        {
            get { return this.m_imageList; }
            set 
            {
                if (value == null)
                    throw new ArgumentException("Please supply a valid image list that is not null!","IImageContainer.ImageList::Set->Value");
                this.m_imageList = value; 
            }
        }
    }
}
