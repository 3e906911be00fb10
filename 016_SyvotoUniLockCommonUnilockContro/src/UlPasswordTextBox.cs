using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Crypto;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// A masked text box for a stored password. A password set from outside is never shown: the
    /// box shows ObfuscateLength mask characters instead, so not even its length is seen, and
    /// Password gives it back unchanged until the user types a new one. A typed password is given
    /// back encrypted with the UniLock key when Encrypt is set (an empty one only with
    /// EncryptEmpty).
    /// </summary>
    public class UlPasswordTextBox : TextBox
    {
        private string m_StoredPassword = string.Empty;
        private bool m_Typed;
        private bool m_Setting;

        public UlPasswordTextBox()
        {
            UseSystemPasswordChar = true;
        }

        /// <summary>Raised when the user changes the password.</summary>
        public event EventHandler PasswordChanged;

        [DefaultValue(false)]
        public bool Encrypt { get; set; }

        [DefaultValue(false)]
        public bool EncryptEmpty { get; set; }

        /// <summary>Passed on to the encryption (whether the key is hashed).</summary>
        [DefaultValue(true)]
        public bool UseHashing { get; set; } = true;

        /// <summary>The number of mask characters a set password is shown with.</summary>
        [DefaultValue(8U)]
        public uint ObfuscateLength { get; set; } = 8;

        /// <summary>
        /// The password as stored: the one set, or the one typed since (encrypted when Encrypt).
        /// </summary>
        public string Password
        {
            get
            {
                if (!m_Typed)
                    return m_StoredPassword;
                string typed = base.Text;
                if (Encrypt && (typed.Length > 0 || EncryptEmpty))
                    return ULEncryption.EncryptWithUniLockKey(typed, UseHashing);
                return typed;
            }
            set
            {
                m_StoredPassword = value ?? string.Empty;
                m_Typed = false;
                m_Setting = true;
                try { base.Text = m_StoredPassword.Length == 0 ? string.Empty : new string('*', (int)ObfuscateLength); }
                finally { m_Setting = false; }
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Typing into the mask replaces it rather than adding to it.
            if (!m_Typed)
                SelectAll();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (m_Setting)
                return;
            m_Typed = true;
            PasswordChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
