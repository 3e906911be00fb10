/*
 * Shows a message label beside a 16-pixel picture box. Text reads and writes the label, and Icon
 * swaps the picture to match the chosen kind.
 */
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public partial class InfoMessage : UserControl
    {
        private InfoMessageIcon m_infoIcon;

        public InfoMessage()
        {
            InitializeComponent();
            // Info matches the image InitializeComponent already loaded, so field and picture
            // agree from the start.
            m_infoIcon = InfoMessageIcon.Info;
        }

        public override string Text
        {
            get { return lbInfoMessage.Text; }
            set { lbInfoMessage.Text = value; }
        }

        public InfoMessageIcon Icon
        {
            get { return m_infoIcon; }
            set 
            {
                // Assigning the current value returns early, so the image is not reloaded.
                if (value != this.m_infoIcon)
                {
                    this.m_infoIcon = value;
                    // An unlisted enum value updates the field but leaves the previous image
                    // shown.
                    switch (m_infoIcon)
                    { 
                      case InfoMessageIcon.Info:
                            this.imgMessage.Image = Properties.Resources.IMG153_Info_Round_Blue_16_n_p;
                            break;
                      case InfoMessageIcon.Error:
                            this.imgMessage.Image = Properties.Resources.IMG153_Error_Round_Red_16_n_p;
                            break;
                      case InfoMessageIcon.Warning:
                            this.imgMessage.Image = Properties.Resources.IMG153_Alert_or_Warning_1_16_n_p;
                            break;
                    }
                }
                
            }
        }



    }
}
