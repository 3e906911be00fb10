using System;
using System.Globalization;

namespace Syvoto.SharedLibrary.Formatting
{
    /// <summary>
    /// Writes a quantity of a unit with the largest fitting prefix, e.g. 1500000000 Byte as
    /// "1,50 GByte" (SI, steps of 1000) or "1,40 GiByte" (binary, steps of 1024), in the current
    /// culture.
    /// </summary>
    public class PrefixValue
    {
        /// <summary>
        /// The prefix the given values are already in.
        /// </summary>
        public enum UnitMultiplyer
        {
            One = 0,
            Kilo = 1,
            Mega = 2,
            Giga = 3,
            Tera = 4
        }

        public enum PrefixType
        {
            SiPrefix,
            BinaryPrefix
        }

        private static readonly string[] SiSymbols = { "", "k", "M", "G", "T", "P", "E" };
        private static readonly string[] BinarySymbols = { "", "Ki", "Mi", "Gi", "Ti", "Pi", "Ei" };

        private readonly string m_Unit;
        private readonly UnitMultiplyer m_Multiplyer;
        private readonly PrefixType m_PrefixType;

        public PrefixValue(string unit, UnitMultiplyer multiplyer = UnitMultiplyer.One, PrefixType prefixType = PrefixType.SiPrefix)
        {
            m_Unit = unit ?? string.Empty;
            m_Multiplyer = multiplyer;
            m_PrefixType = prefixType;
        }

        /// <summary>
        /// E.g. "1,50 GByte".
        /// </summary>
        public string GetPrefixedValue<T>(T value, int decimals = 2) where T : IConvertible
        {
            GetPrefixedValue(value.ToDouble(CultureInfo.InvariantCulture), decimals, out string valueText, out string unitText);
            return valueText + " " + unitText;
        }

        /// <summary>
        /// The number (e.g. "1,50") and the prefixed unit (e.g. "GByte") apart.
        /// </summary>
        public void GetPrefixedValue(double value, int decimals, out string valueText, out string unitText)
        {
            double step = m_PrefixType == PrefixType.BinaryPrefix ? 1024 : 1000;
            string[] symbols = m_PrefixType == PrefixType.BinaryPrefix ? BinarySymbols : SiSymbols;

            int prefix = (int)m_Multiplyer;
            double scaled = value;
            while (Math.Abs(scaled) >= step && prefix < symbols.Length - 1)
            {
                scaled /= step;
                prefix++;
            }

            valueText = scaled.ToString("N" + Math.Max(decimals, 0), CultureInfo.CurrentCulture);
            unitText = symbols[prefix] + m_Unit;
        }
    }
}
