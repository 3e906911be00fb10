/*
 * Carries one imported exception period as a database exception record, together with a flag
 * telling whether that period was cancelled during import.
 */
using System;

using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public class ImportEditException
    {
        public ImportEditException(bool cancelled, dbException exception)
        {
            Cancelled = cancelled;
            Exception = exception;
        }

        public bool Cancelled { get; private set; }
        public dbException Exception { get; private set; }
    }
}
