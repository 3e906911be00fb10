/*
 * Wraps a LogFileItem with display strings computed once at construction.
 */
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileItemView
    {
        private readonly LogFileItem m_Item;

        public LogFileItemView(LogFileItem item)
        {
            m_Item = item;

            // Negative indexes are shown as "--" instead of a number.
            Index = item.Index < 0 ? "--" : item.Index.ToString();
            Time = item.Time.ToLogTimeFormat();
            Type = item.ObjectType.Message;
            Function = item.Function.Message;
            Name = item.Name;
            Result = item.Result.Message;
        }

        public string Index { get; private set; }
        public string Time { get; private set; }
        public string Type { get; private set; }
        public string Function { get; private set; }
        public string Name { get; private set; }
        public string Result { get; private set; }
        /// <summary>
        /// Always blank; it backs the filler column named "Empty" in LogFileContentsViewSetup.
        /// </summary>
        public string Empty => string.Empty;

        /// <summary>
        /// Invoked by name through reflection in LogFileImportFiltering.GetItem, so renaming it
        /// breaks the filter.
        /// </summary>
        public LogFileItem GetItem()
        {
            return m_Item;
        }
    }
}
