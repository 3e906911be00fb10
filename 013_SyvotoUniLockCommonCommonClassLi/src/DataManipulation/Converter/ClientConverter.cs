using System;
using System.Runtime.CompilerServices;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    internal static class ClientConverter
    {
        /// <summary>
        /// For a manipulator operation that has no counterpart in the client's data service.
        /// </summary>
        public static NotSupportedException NotAvailable([CallerMemberName] string operation = null)
        {
            return new NotSupportedException($"{operation} is not available through the client's data service");
        }
    }
}
