/*
 * An RS232 setup that differs only in its display name and clone type; it adds no connection
 * fields of its own.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
    public class LDLocalityConnectionSetupHayesModem : LDLocalityConnectionSetupRS232
    {
        public LDLocalityConnectionSetupHayesModem(GatewayConnector connection) : base(connection)
        {    
        }

        private LDLocalityConnectionSetupHayesModem(LDLocalityConnectionSetupHayesModem source) : base(source)
        {
        }

        public override ILocalityConnectionSetup Clone()
        {
            // Uses the private copy constructor so the clone stays a HayesModem setup.
            return new LDLocalityConnectionSetupHayesModem(this);
        }

        protected override string GetName()
        {
            return "Modem - COM " + ComPort.ToString();
        }
    }
}
