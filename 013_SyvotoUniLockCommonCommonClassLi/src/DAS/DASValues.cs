/*
 * Holds the latest DAS display values that DASStateConverter fills in place and passes to its
 * subscribers: output and alarm-input port states, person count, status code with argument, and
 * whether delayed coupling is allowed.
 */
using static Syvoto.UniLock.Common.Types.PollerClientCommunication.DASMessage;
using Syvoto.UniLock.Common.Types.Web;

namespace Syvoto.UniLock.Common.CommonClassLib.DAS
{

    public class DASValues
    {
        public DASValues()
        {
            DASOutput               = new ValueTextPair();
            AlarmInput              = new ValueTextPair();
            PersonCount             = new ValueTextPair(-1, "-");
            // State starts at -1 until the master control point first reports; unchecked lets the
            // constant cast compile even if it is out of the enum's range.
            State                   = unchecked((DASStatusCodes) (-1));
            StateArgument           = 0;
            DelayedCouplingAllowed  = false; 
        }

        public ValueTextPair DASOutput { get; set; }
        public ValueTextPair AlarmInput { get; set; }
        public ValueTextPair PersonCount { get; set; }
        public DASStatusCodes State { get; set; }
        public uint StateArgument { get; set; }
        public bool DelayedCouplingAllowed { get; set; }
    }
}
