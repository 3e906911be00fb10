/*
 * Ties an element to its log entry's id and its element type.
 */
using System;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    public interface ILogEntryElement
    {
        Int64 LogEntryId { get; set; }
        IElementType ElementType { get; set; }
    }
}
