/*
 * Sends export records to a UniLock web service through the XML document kept by the
 * OutputXmlGenerator base. Write calls the base's Open and hands this writer to data.Write with
 * XmlDoc as the parent folder. It then calls Close, whose result replaces the write result only
 * when the write succeeded, and the outcome is always logged. Test builds a minimal person delete
 * record and pushes it through the same Write.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
	#region --- UniLock.NET NameSpace References ---
	//------------------------------------------------------------------------------------
	using DriverSpecificFormat;
	using DriverSpecificFormat.Syvoto;
	using ExportTask;
	using ExportTask.Objects;
	using Syvoto.UniLock.Common.Types.DataExchange.Export;
	using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
	using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
	using System;
	using System.Collections.Generic;
	//------------------------------------------------------------------------------------
	#endregion
	public class OutputWriterUniLockWebService : OutputXmlGenerator
    {
        #region --- Constructor ---
        //---------------------------------------------------------------------------------
        public OutputWriterUniLockWebService(IReceiver receiver)
			: base(receiver)
        { 
        }
        //---------------------------------------------------------------------------------
        #endregion

        #region --- Properties ---
		public override int DelayAfterWriteMin => 0;
		/// <summary>
		/// No delay is set after a write, the same as the SOAP writers.
		/// </summary>
		public override int DelayAfterWriteMax => 0;
		#endregion

		#region --- Implementation of abstract methods ---
		public override void Test()
		{
            // Empty filters, an empty value map and an empty person keep the test record minimal.
            ExportFilters filters = new ExportFilters();
            Dictionary<long, string> values = new Dictionary<long, string>();

            // OID not used
            IDriverSpecificFormat response = new DriverSpecificFormatPersonSyvoto(new ExportTaskPerson(ExportTaskModeEnum.Delete, 0, new Syvoto.UniLock.Common.Types.LiveDataTypes.Person.LDPerson(), values, new List<Tuple<string, string>>()), filters);

            // The test result is exactly what Write returns, including its Open and Close steps.
            WriteReturnCodesEnum res = Write(response, out _);           
			ReturnTestResult(res);
        }

        public override WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks)
        {
            removedTasks = 0;
            WriteReturnCodesEnum retVal = WriteReturnCodesEnum.Error;
            if (Open() == WriteReturnCodesEnum.Success)
            {
                // XmlDoc from the base serves as the parent folder for the record, unlike the file
                // writer, which passes null.
                retVal = data.Write(this, XmlDoc, out removedTasks);
                if (retVal == WriteReturnCodesEnum.Success)
                {
                    retVal = Close();
                }
                else
                {
                    // Close still runs after a failed write, but its result is dropped so the
                    // original failure is the one reported.
                    Close();
                }
            }

            OnActionInfo($"{retVal} (Send til UniLock Webservice)", retVal,0);

            return retVal;
        }
        #endregion
    }
}
