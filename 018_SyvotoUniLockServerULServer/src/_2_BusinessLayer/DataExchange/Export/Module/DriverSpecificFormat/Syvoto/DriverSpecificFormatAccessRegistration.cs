/*
 * Turns one access-registration log task into a Task folder of flat properties, all added in the
 * constructor in a fixed order. The order is date, time, control point id, key code, person name,
 * any present master data fields, and reader. Numeric ids become hex strings, with "0" standing in
 * for a missing value. Text fields are wrapped in double quotes.
 */
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Formatting;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto

{
    public class DriverSpecificFormatAccessRegistration : DriverSpecificFormatFolder
    {
        public DriverSpecificFormatAccessRegistration(ExportTaskAccessRegistration task)
            : base("AccessRegistrationLog", DriverSpecificFormatType.Task)
        {
            // Children are added during construction, so the object is complete and ordered as
            // soon as it exists.
            ConvertTask(task);
        }

        protected void ConvertTask(ExportTaskAccessRegistration task)
        {
            Add(new DriverSpecificFormatData("Date", GetNodeList(NODE_LIST_VALUE, FormatUtils.FormatTime_YMD(task.ControlpointTime)), DriverSpecificFormatType.Property));
            Add(new DriverSpecificFormatData("Time", GetNodeList(NODE_LIST_VALUE, FormatUtils.FormatTime_HM(task.ControlpointTime)), DriverSpecificFormatType.Property));

            // Both ids go through NullableUIntToStr, so a null id is exported as "0" rather than
            // left out.
            Add(new DriverSpecificFormatData("ControlpointID", GetNodeList(NODE_LIST_VALUE, GetControlPointLid(task.ControlPointLID)), DriverSpecificFormatType.Property, true, 4));
            Add(new DriverSpecificFormatData("Code", GetNodeList(NODE_LIST_VALUE, GetKeyCode(task.KeyCode)), DriverSpecificFormatType.Property, true, 8));
            Add(new DriverSpecificFormatData("Personname", GetNodeList(NODE_LIST_VALUE, AddQuotes(task.PersonName)), DriverSpecificFormatType.Property));

            // Each master data field is optional; a null field is omitted, while an empty string
            // is still exported as two quote characters.
            AddMasterData("MasterData1", task.MasterData1);
            AddMasterData("MasterData2", task.MasterData2);
            AddMasterData("MasterData3", task.MasterData3);

            Add(new DriverSpecificFormatData("Reader", GetNodeList(NODE_LIST_VALUE, task.Reader.ToString()), DriverSpecificFormatType.Property, true, 1));
        }

        void AddMasterData(string description, string value)
        {
            if (value != null)
            {
                Add(new DriverSpecificFormatData(description, GetNodeList(NODE_LIST_VALUE, AddQuotes(value)), DriverSpecificFormatType.Property));
            }
        }

        private string GetControlPointLid(uint? controlPointLid)
        {
            return NullableUIntToStr(controlPointLid);
        }

        private string GetKeyCode(uint? keyCode)
        {
            return NullableUIntToStr(keyCode);
        }
        /// <summary>
        /// Null gives "0"; otherwise ConvertUtil.ConvertToHexString renders the value.
        /// </summary>
        private string NullableUIntToStr(uint? value)
        {
            var result = "0";
            if (value.HasValue)
            {
                result = ConvertUtil.ConvertToHexString(value.Value);
            }
            return result;
        }

        private string AddQuotes(string value)
        {
            // Anna becomes "Anna". A null value gives just the two quotes, and quotes inside the
            // value are kept as they are.
            return "\"" + value + "\"";
        }
    }
}
