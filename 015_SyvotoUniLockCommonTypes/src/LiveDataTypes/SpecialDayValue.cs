/*
 * Keeps a special-day value in its control-point (hardware) form and converts it to and from the
 * PC form each time PCValue is read or written.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    /// <summary>
    /// Tidshåndterer LID.
    /// </summary>
    public struct SpecialDayValue
    {
        /// <summary>
        /// This is the only stored field, and both properties read and write it. A default instance
        /// therefore reads 0 in both forms.
        /// </summary>
        private byte m_ControlPointValue;

        /// <summary>
        /// Værdi i patchmanager repræsentation.
        /// </summary>
        public byte PCValue
        {
            get { return ControlPointToPC(m_ControlPointValue); }
            set { m_ControlPointValue = PCToControlPoint(value); }
        }

        /// <summary>
        /// Værdi i hardwarerepræsentation.
        /// </summary>
        public byte KPunktValue
        {
            get { return m_ControlPointValue; }
            set { m_ControlPointValue = value; }
        }

        /// <summary>
        /// PC values 8 to 13 are shifted up by 2 (for example, 9 is stored as 11). Every other byte
        /// is stored unchanged.
        /// </summary>
        private byte PCToControlPoint(byte dayValue)
        {
            // @IMPORTEND Denne metode SKAL opdateres såfremt SpecialTimetable.TimegrupperEnum konstanterne opdateres
            switch (dayValue)
            {
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    return (byte)(dayValue + 2);
                default:
                    return dayValue;
            }
        }

        /// <summary>
        /// This is the inverse shift for control-point values 10 to 15 (for example, 11 reads back
        /// as 9). Every other byte passes through unchanged.
        /// </summary>
        private byte ControlPointToPC(byte dayValue)
        {
            // @ Denne metode skal opdateres sammen med PCToControlPoint
            switch (dayValue)
            {
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    return (byte)(dayValue - 2);
                default:
                    return dayValue;
            }
        }
    }
}
