/*
 * A DataColumn that also carries display settings (visibility, width and horizontal alignment)
 * alongside the usual ADO.NET column definition. Every constructor passes its arguments to the
 * matching DataColumn constructor and sets the same defaults: visible and left-aligned, with Width
 * left at 0. UserEditable drives the base ReadOnly flag as its inverse.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources
{
    public class DataColumnSetup : DataColumn
    {
        private bool m_UserEditable;

        public DataColumnSetup()
        {
            Visible               = true;
            HorizontalAlignment   = HorizontalAlignment.Left;
        }


        public DataColumnSetup(string columnName) : base(columnName)
        {
            Visible             = true;
            HorizontalAlignment = HorizontalAlignment.Left;
        }


        public DataColumnSetup(string columnName, Type dataType) : base(columnName, dataType)
        {
            Visible             = true;
            HorizontalAlignment = HorizontalAlignment.Left;
        }


        public DataColumnSetup(string columnName, Type dataType, string expr) : base(columnName, dataType, expr)
        {
            Visible             = true;
            HorizontalAlignment = HorizontalAlignment.Left;
        }


        public DataColumnSetup(string columnName, Type dataType, string expr, MappingType type) : base(columnName, dataType, expr, type)
        {
            Visible             = true;
            HorizontalAlignment = HorizontalAlignment.Left;
        }


        public bool Visible { get; set; }


        public int Width { get; set; }


        public HorizontalAlignment HorizontalAlignment { get; set; }


        /// <summary>
        /// UserEditable
        /// </summary>
        public bool UserEditable
        {
            get { return m_UserEditable; }
            set
            {
                m_UserEditable = value;
                // Setting UserEditable true clears ReadOnly and false sets it; a later direct
                // change to ReadOnly is not reflected back, and before any set UserEditable reads
                // false while ReadOnly keeps its DataColumn default of false.
                ReadOnly       = m_UserEditable == false;
            }
        }
    }
}
