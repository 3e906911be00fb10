/*
 * Turns one transaction registration into a "TransactionLog" folder of single-value properties, in
 * the order the Add calls run. Date and Time both come from ControlpointTime, as a compact
 * year-month-day string and a short hour-minute string. Several properties pass two extra
 * arguments to DriverSpecificFormatData: either the flag true or Alignment.Right, followed by a
 * number.
 */
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto
{
    public class DriverSpecificFormatTransactionLogSyvoto : DriverSpecificFormatFolder
    {        
        public DriverSpecificFormatTransactionLogSyvoto(ExportTaskTransactionRegistration task)
            : base("TransactionLog", DriverSpecificFormatType.Task)
        {
            ConvertTask(task);
        }

        protected void ConvertTask(ExportTaskTransactionRegistration task)
        {
            // TransactionType and Code pass true with 3 and 2; MasterData, Order, Operation, Good
            // and Bad pass Alignment.Right with 5, 8, 3, 7 and 7.
            Add(new DriverSpecificFormatData("TransactionType", GetNodeList(new string[] { NODE_LIST_VALUE, task.Type.ToString() }), DriverSpecificFormatType.Property, true, 3));
            Add(new DriverSpecificFormatData("MasterData", GetNodeList(new string[] { NODE_LIST_VALUE, task.MasterData.ToString() }), DriverSpecificFormatType.Property, Alignment.Right, 5));
            Add(new DriverSpecificFormatData("Code", GetNodeList(new string[] { NODE_LIST_VALUE, task.Code.ToString() }), DriverSpecificFormatType.Property, true, 2));
            Add(new DriverSpecificFormatData("Date", GetNodeList(new string[] { NODE_LIST_VALUE, FormatUtils.FormatTime_YMD_Compact(task.ControlpointTime) }), DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Time", GetNodeList(new string[] { NODE_LIST_VALUE, FormatUtils.FormatTime_HM_Short(task.ControlpointTime) }), DriverSpecificFormatType.Property));
            // Order is already a string, so unlike the other values it is passed without ToString.
            Add(new DriverSpecificFormatData("Order", GetNodeList(new string[] { NODE_LIST_VALUE, task.Order }), DriverSpecificFormatType.Property, Alignment.Right, 8));
            Add(new DriverSpecificFormatData("Operation", GetNodeList(new string[] { NODE_LIST_VALUE, task.Operation.ToString() }), DriverSpecificFormatType.Property, Alignment.Right, 3));

            // Good and Bad use the same arguments, Alignment.Right with 7, so the two counts are
            // formatted the same way.
            Add(new DriverSpecificFormatData("Good", GetNodeList(new string[] { NODE_LIST_VALUE, task.Good.ToString() }), DriverSpecificFormatType.Property, Alignment.Right, 7));
            Add(new DriverSpecificFormatData("Bad", GetNodeList(new string[] { NODE_LIST_VALUE, task.Bad.ToString() }), DriverSpecificFormatType.Property, Alignment.Right, 7));
        }
    }
}
