/*
 * Shows one label with a notice chosen by CurrentDisplayRight. UpdateMessage rebuilds the label
 * whenever CurrentDisplayRight or LicenseMessage is set. When the licence is missing and a
 * WindowManager is present, the label shows a hand cursor, and a click opens the licence child
 * form. In every other state a click does nothing. TextColor passes straight through to the
 * label's ForeColor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// A one-line notice on a page that tells why it cannot be seen or changed. For a missing
    /// licence it shows LicenseMessage, and a click opens the licence window through
    /// WindowManager.
    /// </summary>
    public class PageRightsInfo : UserControl
    {
        /// <summary>
        /// AutoEllipsis ends text that is too long for the one-line label with an ellipsis instead
        /// of wrapping it.
        /// </summary>
        private readonly Label m_Message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        private PageRight m_CurrentDisplayRight = PageRight.AllAllowed;
        private string m_LicenseMessage;

        public PageRightsInfo()
        {
            Size = new Size(400, 20);
            Controls.Add(m_Message);
            m_Message.Click += OnMessageClick;
            // Sets the starting text for AllAllowed: an empty label, because LicenseMessage is
            // still null.
            UpdateMessage();
        }

        [DefaultValue(PageRight.AllAllowed)]
        public PageRight CurrentDisplayRight
        {
            get { return m_CurrentDisplayRight; }
            set { m_CurrentDisplayRight = value; UpdateMessage(); }
        }

        public string LicenseMessage
        {
            get { return m_LicenseMessage; }
            set { m_LicenseMessage = value; UpdateMessage(); }
        }

        public Color TextColor
        {
            get { return m_Message.ForeColor; }
            set { m_Message.ForeColor = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWindowManager<UniLockObjectType> WindowManager { get; set; }

        /// <summary>
        /// Text and cursor are only worked out here. Setting WindowManager on its own does not
        /// change the cursor; it takes effect the next time CurrentDisplayRight or LicenseMessage
        /// is set.
        /// </summary>
        private void UpdateMessage()
        {
            switch (m_CurrentDisplayRight)
            {
                case PageRight.NoView:
                    m_Message.Text = "Du har ikke rettighed til at se denne side.";
                    break;
                case PageRight.ChangesDisallowed:
                    m_Message.Text = "Du har ikke rettighed til at ændre på denne side.";
                    break;
                case PageRight.RemoteChangesDisallowed:
                    m_Message.Text = "Denne side kan kun ændres fra installations-pc'en.";
                    break;
                case PageRight.MissingLicense:
                    // A null or empty LicenseMessage falls back to the built-in notice; otherwise
                    // the custom message replaces it.
                    m_Message.Text = string.IsNullOrEmpty(m_LicenseMessage) ? "Licens til denne funktion mangler." : m_LicenseMessage;
                    break;
                // AllAllowed, and any value not listed above, show LicenseMessage as it is, or
                // nothing when it is null.
                default:
                    m_Message.Text = m_LicenseMessage ?? string.Empty;
                    break;
            }
            m_Message.Cursor = m_CurrentDisplayRight == PageRight.MissingLicense && WindowManager != null ? Cursors.Hand : Cursors.Default;
        }

        private void OnMessageClick(object sender, EventArgs e)
        {
            // Repeats the cursor's condition, so a click on any other notice, or with no
            // WindowManager set, is ignored.
            if (m_CurrentDisplayRight == PageRight.MissingLicense && WindowManager != null)
                WindowManager.ShowChildForm(ChildFormKind.LicenseForm);
        }
    }
}
