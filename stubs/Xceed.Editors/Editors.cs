// Stand-in for the Xceed Editors library (not served by any registry): the editor controls that the
// code and the grid stand-in use, built on the standard WinForms controls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Editors
{
    public enum EnhancedBorderStyle
    {
        None,
        FixedSingle,
        Fixed3D,
    }

    /// <summary>Space kept between a control's border and its text.</summary>
    public struct Margins
    {
        public Margins(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    /// <summary>Base of the editors: a bordered panel that hosts the real input control.</summary>
    public class WinEditorBase : UserControl
    {
        private EnhancedBorderStyle m_BorderStyle = EnhancedBorderStyle.Fixed3D;
        private Margins m_TextPadding;

        protected WinEditorBase()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public new EnhancedBorderStyle BorderStyle
        {
            get => m_BorderStyle;
            set
            {
                m_BorderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        public Margins TextPadding
        {
            get => m_TextPadding;
            set
            {
                m_TextPadding = value;
                PerformLayout();
            }
        }

        protected int BorderWidth => m_BorderStyle == EnhancedBorderStyle.None ? 0 : (m_BorderStyle == EnhancedBorderStyle.FixedSingle ? 1 : 2);

        protected Rectangle InnerRectangle
        {
            get
            {
                int b = BorderWidth;
                return new Rectangle(b + m_TextPadding.Left, b + m_TextPadding.Top,
                    Math.Max(0, Width - 2 * b - m_TextPadding.Left - m_TextPadding.Right),
                    Math.Max(0, Height - 2 * b - m_TextPadding.Top - m_TextPadding.Bottom));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            switch (m_BorderStyle)
            {
                case EnhancedBorderStyle.FixedSingle:
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
                    break;
                case EnhancedBorderStyle.Fixed3D:
                    ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
                    break;
            }
        }
    }

    /// <summary>A text box; the text itself is edited in <see cref="TextBoxArea"/>.</summary>
    public class WinTextBox : WinEditorBase
    {
        private readonly TextBox m_TextBoxArea;

        public WinTextBox()
        {
            m_TextBoxArea = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None };
            m_TextBoxArea.TextChanged += (sender, e) => OnTextChanged(e);
            m_TextBoxArea.KeyPress += (sender, e) => OnKeyPress(e);
            m_TextBoxArea.KeyDown += (sender, e) => OnKeyDown(e);
            Controls.Add(m_TextBoxArea);
            BackColor = SystemColors.Window;
            Size = new Size(100, 20);
        }

        public TextBox TextBoxArea => m_TextBoxArea;

        public override string Text
        {
            get => m_TextBoxArea.Text;
            set => m_TextBoxArea.Text = value;
        }

        public bool ReadOnly
        {
            get => m_TextBoxArea.ReadOnly;
            set => m_TextBoxArea.ReadOnly = value;
        }

        public int MaxLength
        {
            get => m_TextBoxArea.MaxLength;
            set => m_TextBoxArea.MaxLength = value;
        }

        public HorizontalAlignment TextAlign
        {
            get => m_TextBoxArea.TextAlign;
            set => m_TextBoxArea.TextAlign = value;
        }

        public char PasswordChar
        {
            get => m_TextBoxArea.PasswordChar;
            set => m_TextBoxArea.PasswordChar = value;
        }

        public void SelectAll()
        {
            m_TextBoxArea.SelectAll();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Rectangle inner = InnerRectangle;
            m_TextBoxArea.Bounds = new Rectangle(inner.X, inner.Y + Math.Max(0, (inner.Height - m_TextBoxArea.PreferredHeight) / 2), inner.Width, m_TextBoxArea.PreferredHeight);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_TextBoxArea.Focus();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            m_TextBoxArea.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            m_TextBoxArea.ForeColor = ForeColor;
        }
    }

    /// <summary>A text box that only takes a number; <see cref="Value"/> is the number typed, or null.</summary>
    public class WinNumericTextBox : WinTextBox
    {
        private decimal? m_Value;

        public WinNumericTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        public event EventHandler ValueChanged;

        public decimal? Value
        {
            get => m_Value;
            set
            {
                if (m_Value != value)
                {
                    m_Value = value;
                    string text = value?.ToString() ?? string.Empty;
                    if (Text != text)
                    {
                        Text = text;
                    }

                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            var format = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
            string ch = e.KeyChar.ToString();
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && ch != format.NegativeSign && ch != format.NumberDecimalSeparator)
            {
                e.Handled = true;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Value = decimal.TryParse(Text, out decimal parsed) ? parsed : (decimal?)null;
        }
    }

    /// <summary>A check box with the editors' border.</summary>
    public class WinCheckBox : WinEditorBase
    {
        private readonly CheckBox m_CheckBox;

        public WinCheckBox()
        {
            m_CheckBox = new CheckBox { AutoSize = false, CheckAlign = ContentAlignment.MiddleCenter };
            m_CheckBox.CheckedChanged += (sender, e) => CheckedChanged?.Invoke(this, e);
            Controls.Add(m_CheckBox);
            BorderStyle = EnhancedBorderStyle.None;
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => m_CheckBox.Checked;
            set => m_CheckBox.Checked = value;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            m_CheckBox.Bounds = InnerRectangle;
        }
    }

    /// <summary>A drop-down list; <see cref="SelectedValue"/> follows the list's value member.</summary>
    public class WinComboBox : WinEditorBase
    {
        private readonly ComboBox m_ComboBox;

        public WinComboBox()
        {
            m_ComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat };
            m_ComboBox.SelectedValueChanged += (sender, e) => SelectedValueChanged?.Invoke(this, e);
            m_ComboBox.SelectedIndexChanged += (sender, e) => SelectedIndexChanged?.Invoke(this, e);
            Controls.Add(m_ComboBox);
            BorderStyle = EnhancedBorderStyle.None;
            Size = new Size(100, 21);
        }

        public event EventHandler SelectedValueChanged;
        public event EventHandler SelectedIndexChanged;

        public ComboBox.ObjectCollection Items => m_ComboBox.Items;

        public object DataSource
        {
            get => m_ComboBox.DataSource;
            set => m_ComboBox.DataSource = value;
        }

        public string DisplayMember
        {
            get => m_ComboBox.DisplayMember;
            set => m_ComboBox.DisplayMember = value;
        }

        public string ValueMember
        {
            get => m_ComboBox.ValueMember;
            set => m_ComboBox.ValueMember = value;
        }

        public object SelectedValue
        {
            get => string.IsNullOrEmpty(m_ComboBox.ValueMember) ? m_ComboBox.SelectedItem : m_ComboBox.SelectedValue;
            set
            {
                if (string.IsNullOrEmpty(m_ComboBox.ValueMember))
                {
                    m_ComboBox.SelectedItem = value;
                }
                else
                {
                    m_ComboBox.SelectedValue = value;
                }
            }
        }

        public object SelectedItem
        {
            get => m_ComboBox.SelectedItem;
            set => m_ComboBox.SelectedItem = value;
        }

        public int SelectedIndex
        {
            get => m_ComboBox.SelectedIndex;
            set => m_ComboBox.SelectedIndex = value;
        }

        public override string Text
        {
            get => m_ComboBox.Text;
            set => m_ComboBox.Text = value;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            m_ComboBox.Bounds = InnerRectangle;
        }
    }

    /// <summary>A date picker; <see cref="Value"/> is the chosen date.</summary>
    public class WinDatePicker : WinEditorBase
    {
        private readonly DateTimePicker m_Picker;

        public WinDatePicker()
        {
            m_Picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
            m_Picker.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, e);
            Controls.Add(m_Picker);
            BorderStyle = EnhancedBorderStyle.None;
        }

        public event EventHandler ValueChanged;

        public DateTime Value
        {
            get => m_Picker.Value;
            set => m_Picker.Value = value;
        }

        public DateTimePickerFormat Format
        {
            get => m_Picker.Format;
            set => m_Picker.Format = value;
        }

        public string CustomFormat
        {
            get => m_Picker.CustomFormat;
            set => m_Picker.CustomFormat = value;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            m_Picker.Bounds = InnerRectangle;
        }
    }
}
