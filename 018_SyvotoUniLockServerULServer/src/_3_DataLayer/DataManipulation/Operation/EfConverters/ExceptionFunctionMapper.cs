/*
 * Abstract base class that holds a nested, read-only carrier for an exception function's type,
 * value and other OID as nullable ints. Only derived classes can use the carrier, because it is
 * protected.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;


namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.EfConverters
{
    abstract class ExceptionFunctionMapper
    {
        /// <summary>
        /// Conversion class for the database object.
        /// </summary>
        protected class efExceptionFunction
        {
            /// <summary>
            /// Each argument defaults to null, so any value left out stays null.
            /// </summary>
            public efExceptionFunction(int? type = null, int? value = null, int? otherOid = null)
            {
                Type = type;
                Value = value;
                OtherOid = otherOid;
            }

            public int? Type { get; private set; }

            public int? Value { get; private set; }

            public int? OtherOid { get; private set; }
        }
    }
}
