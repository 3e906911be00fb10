using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint
{
    /// <summary>
    /// Holds control point setup values from live data
    /// </summary>
    public class ControlPointSetupValues
    {
        /// <summary>
        /// Gets or sets if RAM module installed
        /// </summary>
        public bool IsRamModuleInstalled { get; set; }

        /// <summary>
        /// Gets or sets number of keys reserved
        /// </summary>
        public int NumberOfKeysReserved { get; set; }

        /// <summary>
        /// Instantiate object
        /// </summary>
        public ControlPointSetupValues()
        {

        }

        /// <summary>
        /// Instantiate object from control point
        /// </summary>
        public ControlPointSetupValues(dbKPunkt controlPoint)
        {
            // The control point must not be null; it is read without a check.
            IsRamModuleInstalled = controlPoint.IsRAMModuleInstalled();
            NumberOfKeysReserved = controlPoint.AntalNoeglerReserveret;
        }
    }

    /// <summary>
    /// Sets special day value
    /// </summary>
    public struct SpecialDayValue
    {
        private byte m_ControlPointValue;

        /// <summary>
        /// Special day value set as represented in PC
        /// </summary>
        public byte PCValue
        {
            get { return ControlPointToPC(m_ControlPointValue); }
            set { m_ControlPointValue = PCToControlPoint(value); }
        }

        /// <summary>
        /// Special day value set as represented internally
        /// </summary>
        public byte KPunktValue
        {
            get
            {
                return m_ControlPointValue;
            }
            set
            {
                m_ControlPointValue = value;
            }
        }

        /// <summary>
        /// Translates PC value to internal value
        /// </summary>
        /// <param name="dayValue">PC value</param>
        /// <returns>internal value</returns>
        private byte PCToControlPoint(byte dayValue)
        {
            // PC values 8 to 13 are stored 2 higher, so 8 becomes 10 and 13 becomes 15. All other
            // values are stored unchanged.
            if (dayValue >= 8 && dayValue <= 13)
            {
                return (byte)(dayValue + 2);
            }

            return dayValue;
        }

        /// <summary>
        /// Translates internal value to PC value
        /// </summary>
        /// <param name="dayValue">internal value</param>
        /// <returns>PC value</returns>
        private byte ControlPointToPC(byte dayValue)
        {
            // This is the inverse for stored values 10 to 15: 10 reads back as 8 and 15 as 13.
            // Other stored values read back unchanged.
            if (dayValue >= 10 && dayValue <= 15)
            {
                return (byte)(dayValue - 2);
            }

            return dayValue;
        }
    }
}
