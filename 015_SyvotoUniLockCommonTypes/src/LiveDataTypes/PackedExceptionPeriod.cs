/*
 * Holds one exception period as a start-year byte, six further bytes and an exception function.
 * The constructor zeroes every byte and gives the period a new ExceptionFunction rather than
 * leaving it null.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes
{
    public class PackedExceptionPeriod
    {
        public byte StartYear;
        public byte B1;
        public byte B2;
        public byte B3;
        public byte S1;
        public byte S2;
        public byte S3;
        public IExceptionFunction Funktion;

        public PackedExceptionPeriod()
        {
            StartYear = 0;
            B1 = 0;
            B2 = 0;
            B3 = 0;
            S1 = 0;
            S2 = 0;
            S3 = 0;
            Funktion = new ExceptionFunction();
        }
    }
}
