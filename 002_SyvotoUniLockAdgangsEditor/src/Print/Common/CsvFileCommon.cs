/*
 * Keeps the CSV special characters in one array, so the Delimiter and Quote properties read and
 * write its first two slots directly.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    public abstract class CsvFileCommon
    {
        private const int DELIMITER_INDEX = 0;
        private const int QUOTE_INDEX = 1;

        protected char[] SpecialChars;

        protected CsvFileCommon(char delimiter)
        {
            // The order matters: index 0 is the delimiter and 1 the quote, followed by CR and LF,
            // which have no setter.
            SpecialChars = new[] { delimiter, '"', '\r', '\n' };
        }

        public char Delimiter
        {
            get { return SpecialChars[DELIMITER_INDEX]; }
            set { SpecialChars[DELIMITER_INDEX] = value; }
        }

        public char Quote
        {
            get { return SpecialChars[QUOTE_INDEX]; }
            set { SpecialChars[QUOTE_INDEX] = value; }
        }
    }
}
