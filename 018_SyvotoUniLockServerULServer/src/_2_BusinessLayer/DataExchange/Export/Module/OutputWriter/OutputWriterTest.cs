/*
 * Writer that sends nothing anywhere. Test reports Success, Write only hands this writer to
 * data.Write, and WriteData accepts every record without storing it. Each record marked EqualsTask
 * still counts as one removed task, the same counting the ConPro file writer uses.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    #region --- UniLock.NET NameSpace References ---
    //------------------------------------------------------------------------------------
    using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
    using Syvoto.UniLock.Common.Types.DataExchange.Export;
    using DriverSpecificFormat;
	//------------------------------------------------------------------------------------
	#endregion
	internal class OutputWriterTest : OutputWriter
    {
        #region  --- Constructor ---
        //---------------------------------------------------------------------------------
        public OutputWriterTest(IReceiver receiver) : 
			base(receiver)
        { 
        }
        //---------------------------------------------------------------------------------
        #endregion

        #region --- Implementation of abstract methods ---
        public override void Test()
		{
			ReturnTestResult(WriteReturnCodesEnum.Success);
		}
		public override WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks)
        {
			// Returns whatever data.Write reports, with no open or close step around it.
			return data.Write(this, null, out removedTasks);
        }
        public override WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder, out int removedTasks)
        {
			removedTasks = 0;
			// Only the count matters here; the record's values are never read.
			if (data.EqualsTask)
			{
				removedTasks = 1;
			}
			return WriteReturnCodesEnum.Success;
        }
        public override object CreateFolder(IDriverSpecificFormat data, object parentFolder)
        {
			return null;
        }
        public override void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder)
        {
        }
        #endregion
    }
}
