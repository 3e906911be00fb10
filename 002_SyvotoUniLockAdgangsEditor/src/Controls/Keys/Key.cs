using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Controls.Keys
{
	public partial class Key : UserControl
	{
		public Key()
		{
			InitializeComponent();
			m_KeyDataFormat = tbKeyData.TextMaskFormat;
			// The combo box has no items yet, so SetKeyObject leaves the type unset. The data
			// TextChanged then matches no type and does not touch the still-null m_Environment.
			SetKeyObject(new dbNoegle { NoegleNummer = 0, });
			m_Environment = new dbIndstillingsOmgivelse();
			// Setting SelectedIndex here raises cbbKeyType_SelectedIndexChanged, which reads m_Key
			// and m_Environment, so both must already be assigned above.
			PopulateComboBoxesNoegleTyper();
		}

		[Category("Behavior")]
		[Description("Active checkbox caption")]
		[Localizable(true)]
		public string ActiveCaption
		{
			get
			{
				return cbActive.Text;
			}
			set
			{
				cbActive.Text = value;
			}
		}

		/// <summary>
		/// return true if this key object is focused
		/// </summary>
		public bool IsFocused { get; private set; }

		/// <summary>
		/// Event fired if user changes any object details
		/// </summary>
		public event Action ObjectHasChanged;

		/// <summary>
		/// Event fired if GotFocus or LostFocus is called on this and childs to the object
		/// </summary>
		public event Action<object> FocusHasChanged;

		/// <summary>
		/// Populate this UserControl with date from a key object
		/// </summary>
		/// <param name="key"></param>
		public void SetKeyObject(dbNoegle key)
		{
			if (null == key)
			{
				key = new dbNoegle();
			}
			cbActive.Checked = key.Aktiv;
			if ((int)key.NoegleType < cbbKeyType.Items.Count)
			{
				// This raises SelectedIndexChanged, but only when the index actually changes. That
				// handler rewrites tbKeyData from the previous m_Key, so the data must be set
				// after it and m_Key assigned last.
				cbbKeyType.SelectedIndex = (int)key.NoegleType;
			}
			tbKeyData.Text = key.NoegleData;
			tbKeyText.Text = key.NoegleTekst;
			m_Key = key;
		}

		/// <summary>
		/// Get all data in the left panel to a key object
		/// </summary>
		/// <returns></returns>
		public dbNoegle GetKeyObject()
		{
			var key = new dbNoegle
			{
				Aktiv = cbActive.Checked,
				NoegleData = KeyDataText,
				NoegleTekst = tbKeyText.Text,
			};

			// An index of -1 or beyond the enum leaves NoegleType at its default.
			if (Enum.IsDefined(typeof(KeyCalculationType), cbbKeyType.SelectedIndex))
			{
				key.NoegleType = (KeyCalculationType)cbbKeyType.SelectedIndex;
			}

			key.NoegleKode = ULKeyCodeConversion.CalculateKeyCode(key, m_Environment.BrugAlleCifreTilBeregningAfNoeglekode);
			return key;
		}
		/// <summary>
		/// Set new date in noegleData
		/// </summary>
		/// <param name="keyData"></param>
		public void SetNewKeyData(string keyData)
		{
			// Select the type before writing the data, because a type change resets tbKeyData and
			// swaps its mask.
			cbbKeyType.SelectedIndex = 0;
			tbKeyData.Text = keyData;
			cbActive.Checked = true;
		}

		/// <summary>
		/// Get all environment data to this control
		/// </summary>
		/// <param name="environment"></param>
		public void SetEnvironment(dbIndstillingsOmgivelse environment)
		{
			m_Environment = environment;
		}

		/// <summary>
		/// Get if current object has any changes after populates the object.
		/// </summary>
		/// <returns></returns>
		public bool IsObjectDirty()
		{
			if (null == m_Key)
			{
				return false;
			}
			if (cbActive.Checked != m_Key.Aktiv)
			{
				return true;
			}
			// Key data is compared ignoring case because the '>' mask upper-cases typed input. The
			// free text is compared exactly.
			if (!KeyDataText.Equals(m_Key.NoegleData, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			if (!tbKeyText.Text.Equals(m_Key.NoegleTekst, StringComparison.Ordinal))
			{
				return true;
			}
			if (cbbKeyType.SelectedIndex != (int)m_Key.NoegleType)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Set up user control elements to active or unactive (default) - call over one to all
		/// </summary>
		/// <param name="active"></param>
		public void ShowAsActivated(bool active)
		{
			if (active)
			{
				// IsFocused changes only here, not on Enter or Leave.
				pbActive.Image = Properties.Resources.FingerPointLeft_32x32;
				IsFocused = true;
			}
			else
			{
				pbActive.Image = null;
				IsFocused = false;
			}
		}

		/// <summary>
		/// Event fired at Key load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Key_Load(object sender, EventArgs e)
		{
			ManageCheckGroupBox();
			gbKey.Click += GbKey_Click;

			ShowAsActivated(false); // Hide marker picture
		}

		/// <summary>
		/// Event fired if check of cbActive is changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbActive_CheckedChanged(object sender, EventArgs e)
		{
			ManageCheckGroupBox();
			ObjectChanged();
		}

		/// <summary>
		/// Manage form placement if form contain group box and active is checked
		/// </summary>
		private void ManageCheckGroupBox()
		{
			if (cbActive.Parent == gbKey)
			{
				// Move the checkbox out of the group box so disabling gbKey does not disable the
				// checkbox too. Its location is shifted by the group box offset into parent
				// coordinates. This runs only once, since afterwards its Parent is no longer
				// gbKey.
				gbKey.Parent.Controls.Add(cbActive);
				cbActive.Location = new Point(cbActive.Left + gbKey.Left, cbActive.Top + gbKey.Top);
				cbActive.BringToFront();
			}
			gbKey.Enabled = cbActive.Checked;
		}

		/// <summary>
		/// Event fired. Calculate HexData and calculate key code
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <summary>
		/// The key data as tbKeyData.Text gives it on .NET, in the TextMaskFormat the designer set. Mono's
		/// MaskedTextBox makes a new text provider at each Mask change, which drops that format, and its Text
		/// then holds the blanks and literals ("12AB    ,        ,..."); there the data is read from the
		/// provider in the designer's format.
		/// </summary>
		private string KeyDataText => !IsMono || tbKeyData.Mask.Length == 0
			? tbKeyData.Text
			: tbKeyData.MaskedTextProvider.ToString((m_KeyDataFormat & MaskFormat.IncludePrompt) != 0, (m_KeyDataFormat & MaskFormat.IncludeLiterals) != 0);

		private void tbKeyData_TextChanged(object sender, EventArgs e)
		{
			switch (cbbKeyType.SelectedIndex)
			{
				case (int)KeyCalculationType.Standard:
					tbKeyCode.Text = ULKeyCodeConversion.StandardHexToHexKeyCode(KeyDataText.Replace(' ', '0'), m_Environment.BrugAlleCifreTilBeregningAfNoeglekode);
					tbDecimal.Text = ULKeyCodeConversion.HexToDec(tbKeyCode.Text);
					break;
				case (int)KeyCalculationType.LicensePlateT1:
					// Assigning Text raises TextChanged again. The nested pass finds no spaces, so
					// the value is unchanged and no further event fires.
					tbKeyData.Text = KeyDataText.Replace(" ", "");
					uint ulKeycode = ULKeyCodeConversion.LicensePlateT1ToHexKeyCode(KeyDataText);
					// Eight-digit upper-case hex, e.g. 255 becomes "000000FF".
					tbKeyCode.Text = string.Format("{0:X08}", ulKeycode);
					tbDecimal.Text = ulKeycode.ToString();
					break;
				case (int)KeyCalculationType.CrossPoint:
					tbKeyCode.Text = ULKeyCodeConversion.CrossPointToHexKeyCode(tbKeyData.Text);
					tbDecimal.Text = ULKeyCodeConversion.HexToDec(tbKeyCode.Text);
					break;
			}
			ObjectChanged();
		}

		private void PopulateComboBoxesNoegleTyper()
		{
			cbbKeyType.Items.Add(UnilockResources.Person_Key_Type_1);
			cbbKeyType.Items.Add(UnilockResources.Person_Key_Type_2);
			cbbKeyType.Items.Add(UnilockResources.Person_Key_Type_3);
			cbbKeyType.SelectedIndex = 0;
		}

		/// <summary>
		/// Condition for changing inputs classes
		/// </summary>
		private void SetMaskedTextBoxSNoeglerValidationHandlers()
		{
			switch (cbbKeyType.SelectedIndex)
			{
				case (int)KeyCalculationType.Standard:
					// Remove before adding so repeated type changes never attach the handler
					// twice.
					tbKeyData.KeyPress -= MaskedTextBoxSNoeglerKeyPress;
					tbKeyData.KeyPress += MaskedTextBoxSNoeglerKeyPress;
					break;
				case (int)KeyCalculationType.LicensePlateT1:
					tbKeyData.KeyPress -= MaskedTextBoxSNoeglerKeyPress;
					tbKeyData.KeyPress += MaskedTextBoxSNoeglerKeyPress;
					break;
				// CrossPoint gets no key filtering and, in SetMaskTextBoxNoegleMask, no mask.
				case (int)KeyCalculationType.CrossPoint:
					tbKeyData.KeyPress -= MaskedTextBoxSNoeglerKeyPress;
					break;
			}
		}

		/// <summary>
		/// Input event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MaskedTextBoxSNoeglerKeyPress(object sender, KeyPressEventArgs e)
		{
			bool isValid;

			// After Ctrl+V the whole clipboard text is checked. One invalid character rejects the
			// paste, and empty clipboard text counts as valid.
			if (m_CtrlV)
			{
				var value = Clipboard.GetText();
				isValid = value.All(CheckForValidInput);
			}
			else
			{
				if (cbbKeyType.SelectedIndex == (int)KeyCalculationType.LicensePlateT1)
				{
					tbKeyData.Text = KeyDataText.Replace(" ", "");
				}
				isValid = CheckForValidInput(e.KeyChar);
			}

			if (false == isValid)
			{
				e.Handled = true;
				e.KeyChar = '.';
			}
			else
			{
				ObjectChanged();
			}
		}

		private void tbKeyData_KeyDown(object sender, KeyEventArgs e)
		{
			m_CtrlV = e.KeyData.Equals((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
			// Clipboard.SetText throws on an empty string, hence the emptiness check.
			if (e.KeyData.Equals((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)) && KeyDataText != string.Empty)
			{
				Clipboard.SetText(KeyDataText);
			}
		}

		private bool CheckForValidInput(char input)
		{
			bool isValid = false;
			switch (cbbKeyType.SelectedIndex)
			{
				case (int)KeyCalculationType.Standard:
					isValid = ValidHexChars.Any(t => (input == t));
					break;
				case (int)KeyCalculationType.LicensePlateT1:
					isValid = (ValidLicensePlateChars.Any(t => (input == t)));
					break;
				// With no selection every character is rejected.
				default:
					break;
			}
			return isValid;
		}

		private void tbKeyText_TextChanged(object sender, EventArgs e)
		{
			ObjectChanged();
		}

		private void ObjectChanged()
		{
			ObjectHasChanged?.Invoke();
		}

		private void Key_Enter(object sender, EventArgs e)
		{
			FocusHasChanged?.Invoke(sender);
		}

		private void Key_Leave(object sender, EventArgs e)
		{
			FocusHasChanged?.Invoke(sender);
		}

		private void Key_MouseClick(object sender, MouseEventArgs e)
		{
			FocusHasChanged?.Invoke(sender);
		}

		private void gbKey_Enter(object sender, EventArgs e)
		{
			FocusHasChanged?.Invoke(sender);
		}

		private void GbKey_Click(object sender, EventArgs e)
		{
			// Pass this rather than the group box so listeners receive the key control.
			FocusHasChanged?.Invoke(this);
		}

		private void cbbKeyType_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (cbbKeyType.SelectedIndex)
			{
				case (int)KeyCalculationType.Standard:
					SetMaskedTextBoxSNoeglerValidationHandlers();
					SetInitialKeyDataTextInMaskedTextBox();
					SetMaskTextBoxNoegleMask();
					break;
				case (int)KeyCalculationType.LicensePlateT1:
					SetMaskedTextBoxSNoeglerValidationHandlers();
					SetInitialKeyDataTextInMaskedTextBox();
					SetMaskTextBoxNoegleMask();
					break;
				case (int)KeyCalculationType.CrossPoint:
					SetMaskedTextBoxSNoeglerValidationHandlers();
					SetInitialKeyDataTextInMaskedTextBox();
					SetMaskTextBoxNoegleMask();
					break;
			}
			// Recompute the code even when the data text did not change, since TextChanged fires
			// only on an actual change.
			tbKeyData_TextChanged(null, EventArgs.Empty);
		}

		private void SetInitialKeyDataTextInMaskedTextBox()
		{
			if (m_Key != null)
			{
				// Stored data returns only when switching back to the stored type; any other type
				// starts blank.
				tbKeyData.Text = (int)m_Key.NoegleType == cbbKeyType.SelectedIndex ? m_Key.NoegleData : string.Empty;
			}
		}

		private void SetMaskTextBoxNoegleMask()
		{
			string mask = string.Empty;
			if (cbbKeyType.SelectedIndex == (int)KeyCalculationType.Standard)
			{
				mask = KeyDataMask;
			}
			else if (cbbKeyType.SelectedIndex == (int)KeyCalculationType.LicensePlateT1)
			{
				mask = LicensePlateMask;
			}
			tbKeyData.Mask = mask;
		}

		private void TbKeyData_Click(object sender, EventArgs e)
		{
			if (cbbKeyType.SelectedIndex == (int)KeyCalculationType.LicensePlateT1)
			{
				// Put the caret at the end so a click inside the mask does not start typing
				// mid-field.
				tbKeyData.Select(KeyDataText.Length, 0);
			}
		}

		/// <summary>
		/// The mask takes four groups of 8 plus 5 = 37 characters, with commas as literals. '&gt;'
		/// upper-cases input.
		/// </summary>
		const string KeyDataMask = ">AAAAAAAA,AAAAAAAA,AAAAAAAA,AAAAAAAA,AAAAA";
		const string LicensePlateMask = ">aaaaaaaa";
		const string ValidHexChars = "0123456789abcdefABCDEF";
		const string ValidLicensePlateChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

		private readonly MaskFormat m_KeyDataFormat;
		private bool m_CtrlV;
		private dbIndstillingsOmgivelse m_Environment;
		private dbNoegle m_Key;

	}
}
