/*
 * Wraps a flat list of string key/value pairs as one driver-format node and, when written, passes
 * itself to the output writer's WriteData, so the writer alone decides how the pairs are rendered.
 */
using System.Collections.Generic;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat
{
    public class DriverSpecificFormatData : DriverSpecificFormat
    {
        public DriverSpecificFormatData(string name, List<KeyValuePair<string, string>> values,
            DriverSpecificFormatType formatType) : base(name, formatType)
        {
            Values = values;
        }

        /// <summary>
        /// Takes a leading-zeros flag with alignment fixed to Left; the next overload takes an
        /// alignment with leading zeros fixed to false.
        /// </summary>
        public DriverSpecificFormatData(string name, List<KeyValuePair<string, string>> values,
            DriverSpecificFormatType formatType,
            bool leadingZeros, uint stringLength) : base(name, formatType, leadingZeros, Alignment.Left, stringLength)
        {
            Values = values;
        }

        public DriverSpecificFormatData(string name, List<KeyValuePair<string, string>> values,
            DriverSpecificFormatType formatType,
            Alignment stringAlignment, uint stringLength) : base(name, formatType, false, stringAlignment, stringLength)
        {
            Values = values;
        }

        /// <summary>
        /// Counts as one task only when EqualsTask is set, and never carries child items.
        /// </summary>
        public override int CountTasks => EqualsTask ? 1 : 0;
        public override int CountItems => 0;


        /// <summary>
        /// Double dispatch: the writer's WriteData receives this concrete type and the parent it
        /// was given.
        /// </summary>
        public override WriteReturnCodesEnum Write(IOutputWriter writer, object parentFolder, out int writtenTasks)
        {
            return writer.WriteData(this, parentFolder, out writtenTasks);
        }
    }
}
