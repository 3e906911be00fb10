/*
 * A small tool window with a text box and a close button that publishes the text as SearchString.
 * It raises PropertyChanged once for each distinct change. Typing flows from TextChanged into the
 * SearchString setter. Setting SearchString from code writes the value back into the box, and
 * equality checks stop the two updates from looping. The box takes focus when the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.Area.Dialogs
{
    /// <summary>
    /// A modeless search box: every change of the text is reported through PropertyChanged, so
    /// the owner can filter its list while the operator types.
    /// </summary>
    public class BasicSearch : Form, INotifyPropertyChanged
    {
        private readonly TextBox m_SearchText;
        private readonly Button m_CloseButton;

        public BasicSearch()
        {
            m_SearchText = new TextBox
            {
                Location = new Point(12, 12),
                Size = new Size(260, 20),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            // Routes typed text through the setter, so null handling, change detection and
            // notification all happen in one place.
            m_SearchText.TextChanged += (sender, e) => SearchString = m_SearchText.Text;

            m_CloseButton = new Button
            {
                Location = new Point(197, 42),
                Size = new Size(75, 23),
                Text = "Luk",
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                DialogResult = DialogResult.Cancel
            };
            // Calls Close directly, because the button's DialogResult only ends a modal
            // ShowDialog. This also closes the window when it is shown modelessly.
            m_CloseButton.Click += (sender, e) => Close();

            ClientSize = new Size(284, 77);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            // Escape clicks m_CloseButton, which closes the form.
            CancelButton = m_CloseButton;
            Controls.Add(m_SearchText);
            Controls.Add(m_CloseButton);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private string m_SearchString = string.Empty;

        /// <summary>The text searched for; empty shows everything.</summary>
        public string SearchString
        {
            get { return m_SearchString; }
            set
            {
                // Null is stored as an empty string, so the getter never returns null.
                value = value ?? string.Empty;
                // An unchanged value raises no event; setting "abc" twice raises PropertyChanged
                // once.
                if (value == m_SearchString)
                    return;
                m_SearchString = value;
                // When typing set the value, the box already matches and nothing is written. When
                // code set it, writing the box fires TextChanged, which re-enters this setter and
                // returns at the equality check because m_SearchString is already updated.
                if (m_SearchText.Text != value)
                    m_SearchText.Text = value;
                // Raised only after both the field and the box hold the new value.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SearchString)));
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Focus is set in OnShown, when the form is visible, so the cursor starts in the
            // search box.
            m_SearchText.Focus();
        }
    }
}
