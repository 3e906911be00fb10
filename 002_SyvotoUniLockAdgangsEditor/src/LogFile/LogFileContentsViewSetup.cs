/*
 * Holds the fixed header texts and pixel widths for the log contents columns. The constructor sets
 * every value, and the private setters keep them unchanged afterwards.
 */
using System;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    /// <summary>
    /// The column names match the property names of LogFileItemView (Index, Time, Type, Function,
    /// Name, Result, Empty).
    /// </summary>
    public class LogFileContentsViewSetup
    {
        public LogFileContentsViewSetup()
        {
            // Create default column names
            ColumnNameIndex = "Index";
            ColumnNameTime = "Time";
            ColumnNameObjectType = "Type";
            ColumnNameFunction = "Function";
            ColumnNameObjectName = "Name";
            ColumnNameResult = "Result";
            ColumnNameEmpty = "Empty";

            // Create default column widths
            ColumnWidthIndex = 40;
            ColumnWidthTime = 140;
            ColumnWidthObjectType = 150;
            ColumnWidthFunction = 190;
            ColumnWidthObjectName = 200;
            ColumnWidthResult = 300;
        }

        #region Column name setup

        public string ColumnNameIndex { get; private set; }
        public int ColumnWidthIndex { get; private set; }

        public string ColumnNameTime { get; private set; }
        public int ColumnWidthTime { get; private set; }

        public string ColumnNameObjectType { get; private set; }
        public int ColumnWidthObjectType { get; private set; }

        public string ColumnNameFunction { get; private set; }
        public int ColumnWidthFunction { get; private set; }

        public string ColumnNameObjectName { get; private set; }
        public int ColumnWidthObjectName { get; private set; }

        public string ColumnNameResult { get; private set; }
        public int ColumnWidthResult { get; private set; }

        public string ColumnNameEmpty { get; private set; }

        #endregion

    }
}
