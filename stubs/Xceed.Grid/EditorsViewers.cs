// Stand-in for the Xceed Grid library (not served by any registry): the editor and viewer managers
// that let any WinForms control edit or draw a cell's value through one of its properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Xceed.Grid.Editors
{
    public class CellEditorEventArgs : EventArgs
    {
        public CellEditorEventArgs(Control control, Cell cell)
        {
            Control = control;
            Cell = cell;
        }

        public Control Control { get; }
        public Cell Cell { get; }
    }

    public delegate void CellEditorEventHandler(object sender, CellEditorEventArgs e);

    /// <summary>The grid reads the edited value: a handler may replace CellValue.</summary>
    public class GettingEditorControlValueEventArgs : EventArgs
    {
        public GettingEditorControlValueEventArgs(Control control, Cell cell, Type valueDataType, object cellValue)
        {
            Control = control;
            Cell = cell;
            ValueDataType = valueDataType;
            CellValue = cellValue;
        }

        public Control Control { get; }
        public Cell Cell { get; }
        public Type ValueDataType { get; }
        public object CellValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void GettingEditorControlValueEventHandler(object sender, GettingEditorControlValueEventArgs e);

    /// <summary>
    /// Edits cells with <see cref="TemplateControl"/>: the control is placed over the cell, its
    /// <see cref="PropertyName"/> property gets the cell value and gives back the edited value.
    /// </summary>
    public class CellEditorManager : Component
    {
        public CellEditorManager(Control templateControl, string propertyName, bool inPlace, bool handleActivationClick)
        {
            TemplateControl = templateControl ?? throw new ArgumentNullException(nameof(templateControl));
            PropertyName = propertyName;
            InPlace = inPlace;
            HandleActivationClick = handleActivationClick;
        }

        public event CellEditorEventHandler ActivatingControl;
        public event CellEditorEventHandler DeactivatingControl;
        public event GettingEditorControlValueEventHandler GettingControlValue;

        public Control TemplateControl { get; }
        public string PropertyName { get; }
        public bool InPlace { get; }
        public bool HandleActivationClick { get; }

        internal void Activate(Cell cell)
        {
            SetControlValue(cell.Value);
            ActivatingControl?.Invoke(this, new CellEditorEventArgs(TemplateControl, cell));
        }

        internal object Deactivate(Cell cell)
        {
            Type dataType = cell.ParentColumn?.DataType ?? typeof(object);
            var e = new GettingEditorControlValueEventArgs(TemplateControl, cell, dataType, ConvertValue(GetControlValue(), dataType));
            GettingControlValue?.Invoke(this, e);
            DeactivatingControl?.Invoke(this, new CellEditorEventArgs(TemplateControl, cell));
            return e.CellValue;
        }

        private PropertyInfo Property => TemplateControl.GetType().GetProperty(string.IsNullOrEmpty(PropertyName) ? "Text" : PropertyName);

        private void SetControlValue(object value)
        {
            PropertyInfo property = Property;
            if (property != null && property.CanWrite)
            {
                if (value == DBNull.Value)
                {
                    value = null;
                }

                object converted = value;
                if (value != null && !property.PropertyType.IsInstanceOfType(value))
                {
                    converted = property.PropertyType == typeof(string) ? value.ToString() : ConvertValue(value, property.PropertyType);
                }

                if (converted != null || !property.PropertyType.IsValueType)
                {
                    property.SetValue(TemplateControl, converted, null);
                }
            }
        }

        private object GetControlValue()
        {
            PropertyInfo property = Property;
            return property != null && property.CanRead ? property.GetValue(TemplateControl, null) : null;
        }

        internal static object ConvertValue(object value, Type type)
        {
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value))
            {
                return value;
            }

            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string text && text.Length == 0 && (target.IsValueType))
            {
                return null;
            }

            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(target);
                if (value is string s && converter.CanConvertFrom(typeof(string)))
                {
                    return converter.ConvertFromString(s);
                }

                return Convert.ChangeType(value, target);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is NotSupportedException || ex is OverflowException)
            {
                return value;
            }
        }
    }
}

namespace Xceed.Grid.Viewers
{
    /// <summary>
    /// Draws cells with a control: the control's <see cref="PropertyName"/> property gets the cell
    /// value and the control is drawn into the cell.
    /// </summary>
    public class CellViewerManager
    {
        public CellViewerManager(Control control, string propertyName)
        {
            Control = control ?? throw new ArgumentNullException(nameof(control));
            PropertyName = propertyName;
        }

        public Control Control { get; }
        public string PropertyName { get; }

        internal bool PaintCell(Cell cell, GridPaintEventArgs e, Color backColor, Color foreColor)
        {
            Rectangle r = e.ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return true;
            }

            PropertyInfo property = Control.GetType().GetProperty(string.IsNullOrEmpty(PropertyName) ? "Text" : PropertyName);
            if (property == null || !property.CanWrite)
            {
                return false;
            }

            object value = cell.Value == DBNull.Value ? null : cell.Value;
            if (property.PropertyType == typeof(string))
            {
                value = cell.GetDisplayText();
            }
            else if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                value = Editors.CellEditorManager.ConvertValue(value, property.PropertyType);
            }

            if (value == null && property.PropertyType.IsValueType)
            {
                value = Activator.CreateInstance(property.PropertyType);
            }

            if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                return false;
            }

            property.SetValue(Control, value, null);
            Control.Font = cell.Font;
            Control.BackColor = backColor;
            Control.ForeColor = foreColor;
            Control.Bounds = new Rectangle(0, 0, r.Width, r.Height);
            using (var bitmap = new Bitmap(r.Width, r.Height))
            {
                Control.DrawToBitmap(bitmap, new Rectangle(0, 0, r.Width, r.Height));
                e.Graphics.DrawImage(bitmap, r.X, r.Y);
            }

            return true;
        }
    }
}
