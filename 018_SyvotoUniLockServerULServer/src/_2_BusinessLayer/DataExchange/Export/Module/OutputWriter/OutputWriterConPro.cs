/*
 * Writes export records into a text file held by a receiver, and rewrites the whole file on each
 * write. Write first calls Open, which opens the receiver, loads its current bytes and copies them
 * as text into the m_TxtDoc buffer. data.Write then receives this writer, and the buffer grows
 * only through WriteData, which appends padded values, and CreateFolder, which adds line breaks.
 * Close turns the whole buffer back into bytes, hands them to the receiver, saves and closes it,
 * and resets the buffer. Reading and writing both use Encoding.Default.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    #region --- UniLock.NET NameSpace References ---
    //------------------------------------------------------------------------------------
    using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
    using Syvoto.UniLock.Common.Types.DataExchange.Export;
    using DriverSpecificFormat;
    using Receiver.File;
    using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using ExportTask.Logs;
    using ExportTask;
    using System;
    using Syvoto.SharedLibrary.Tracing;
    using DriverSpecificFormat.Syvoto;
    using System.IO;
    using System.Collections.Generic;
    using System.Text;
	using Syvoto.SharedLibrary.TypeExtensions;
	//------------------------------------------------------------------------------------
	#endregion

	public class OutputWriterConPro : OutputWriter
    {
        #region --- Properties ---
        /// <summary>
        /// Whole text of the target file for the current write: the loaded content plus the
        /// appended records. ClearData replaces it with a new instance, and the constructor, Fill
        /// and Close all call ClearData.
        /// </summary>
        StringBuilder m_TxtDoc;  
		/// <summary>
		/// This writer uses bounds of 1000 and 60000, while the web service writers return 0 for
		/// both.
		/// </summary>
		public override int DelayAfterWriteMin => 1000;
		public override int DelayAfterWriteMax => 60000;
		#endregion

		#region  --- Constructor ---
		//---------------------------------------------------------------------------------
		public OutputWriterConPro(IReceiver receiver) : 
			base(receiver)
		{ 
			// Creates the buffer at construction, so WriteData and CreateFolder never meet a null
			// builder.
			ClearData();
		}
		//---------------------------------------------------------------------------------
		#endregion

		#region --- Implementation of abstract methods ---
		public override void Test()
		{
			// Keeps the real receiver so the finally block can restore it whatever the test does.
			IReceiver receiverOrg = Receiver;
			try
			{
				// GetTestFolder runs before the assignment, so ConProTest.txt is placed in the
				// directory of the real destination.
				Receiver = new ReceiverFile(new ExchangeDriverSetupFilePath(false, string.Empty, GetTestFolder(), GetTestFileName()), null);
				ExportTaskTransactionRegistration exportTask = new ExportTaskTransactionRegistration(ExportTaskModeEnum.Create, 4,3456,new DateTime(2001,02,03,04,05,06));
				IDriverSpecificFormat driverFormatData = new DriverSpecificFormatTransactionLogSyvoto(exportTask);
				int notUsed;
				WriteReturnCodesEnum res = Write(driverFormatData, out notUsed);
				Receiver.Delete();
				ReturnTestResult(res);
			}
			finally
			{
				Receiver = receiverOrg ;
			}
		}
		public override WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks)
        {
            removedTasks = 0;
            WriteReturnCodesEnum retVal = WriteReturnCodesEnum.Error;       

            // If the receiver cannot be opened, nothing is written and Error is logged and
            // returned.
            if (Open() == WriteReturnCodesEnum.Success)
            {
                // data.Write receives this writer and no parent folder. During this call m_TxtDoc
                // gains text only through WriteData and CreateFolder.
                retVal = data.Write(this, null, out removedTasks);
                if (retVal == WriteReturnCodesEnum.Success)
                {
                    retVal = Close();
                }
                else
                {
                    // Close still runs so the receiver is closed and the buffer is reset. Its
                    // result is dropped, so the write's own failure code is the one logged and
                    // returned.
                    Close();
                }
            }

            OnActionInfo($"{retVal} (Skrivning til ConPro fil)", retVal, 0);
            return retVal;
        }
        public override WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder, out int removedTasks)
        {
            removedTasks = 0;
            DriverSpecificFormatData actionData = data as DriverSpecificFormatData;

            if (actionData == null)
            {
                return WriteReturnCodesEnum.Error;
            }

            foreach (KeyValuePair<string, string> kvp in actionData.Values)
            {
                // Zero padding takes priority over alignment. With StringLength 5, the value "42"
                // becomes "00042" when LeadingZeros is set, or "   42" when only right alignment
                // is set. PadLeft never shortens a value, so "123456" stays six characters long.
                // The values of one record are joined with no separator.
                if (actionData.LeadingZeros && actionData.StringLength > 0)
                {
                    m_TxtDoc.Append(kvp.Value.PadLeft((int)actionData.StringLength, '0'));
                }
                else if (actionData.StringAlignment == Alignment.Right && actionData.StringLength > 0)
                {
                    m_TxtDoc.Append(kvp.Value.PadLeft((int)actionData.StringLength, ' '));
                }
                else
                {
                    m_TxtDoc.Append(kvp.Value);
                }
            }

            // A record whose EqualsTask flag is set counts as one finished export task; any other
            // record reports zero.
            if (data.EqualsTask)
            {
                removedTasks = 1;
            }

            return WriteReturnCodesEnum.Success;
        }
        public override object CreateFolder(IDriverSpecificFormat data, object parentFolder)
        {
            // A line break goes before each task record unless the buffer is still empty. Records
            // therefore end up one per line with no trailing break: loaded text "A" plus a new
            // record "B" gives "A", a newline, then "B".
            if (data.EqualsTask && m_TxtDoc.Length > 0)
            {
                m_TxtDoc.Append(Environment.NewLine);
            }

            return null;
        }
        public override void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder)
        {
        }
        #endregion

        #region --- ConPro Helpers ---
        /// <summary>
        /// Opens the output receiver and fills the internal buffer with the file contents
        /// </summary>
        /// <returns>WriteReturnCodesEnum</returns>
        protected WriteReturnCodesEnum Open()
        {
            WriteReturnCodesEnum retVal = WriteReturnCodesEnum.Error;
            lock (Receiver)
            {
                // Open output file/channel
                retVal = Receiver.Open();
                if (retVal == WriteReturnCodesEnum.Success)
                {
                    if (Receiver.Load() == WriteReturnCodesEnum.Success)
                    {
                        if (Fill(Receiver.Data) == WriteReturnCodesEnum.Success)
                        {
                            return retVal;
                        }
                        Receiver.ClearData();
                    }
                    else
                    {
                        // File was empty (new)
                        ClearData();
                    }
                }
            }
            // When loading does not succeed, the buffer starts empty, but the method still returns
            // the Receiver.Open result. Write then goes on, and the saved file holds only the new
            // records.
            return retVal;
        }

        /// <summary>
        /// Fills the internal buffer with the contents of the input stream
        /// </summary>
        /// <param name="data">The data stream</param>
        /// <returns>Return code</returns>
        protected WriteReturnCodesEnum Fill(Stream data)
        {
            WriteReturnCodesEnum retVal = WriteReturnCodesEnum.Error;
            try
            {
                // Old content is discarded first so a reload never doubles the text. Any exception
                // while reading turns into Error.
                ClearData();
                m_TxtDoc.Append(StreamToStr(data));
                retVal = WriteReturnCodesEnum.Success;
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Save the buffer to the output receiver and close it
        /// </summary>
        /// <returns>Return code</returns>
        protected WriteReturnCodesEnum Close()
        {
            WriteReturnCodesEnum retVal = WriteReturnCodesEnum.Error;
            lock (Receiver)
            {
                try
                {
                    // The whole buffer is saved, not only the new records, because Open loaded the
                    // previous file contents into it.
                    if (Receiver.Fill(AsMemoryStream()) == WriteReturnCodesEnum.Success)
                    {
                        retVal = Receiver.Save();
                    }
                }
                finally
                {
                    // Closes the receiver and resets the buffer even when Fill or Save throws; the
                    // exception itself still propagates.
                    Receiver.Close();
                    ClearData();
                }
            }

            return retVal;
        }
        #endregion

        #region --- General Helpers ---
        /// <summary>
        /// Resets the internal buffer
        /// </summary>
        protected void ClearData()
        {
            m_TxtDoc = new StringBuilder();
        }

        /// <summary>
        /// Converts the input stream to a string
        /// </summary>
        /// <param name="data">The data stream</param>
        /// <returns>The file converted to a string</returns>
        private string StreamToStr(Stream data)
        {
            // A null or zero-length stream yields an empty string, which leaves the buffer empty
            // after Fill.
            if (data != null && data.Length > 0)
            {
                StreamReader reader = new System.IO.StreamReader(data, Encoding.Default);
                return reader.ReadToEnd();
            }

            return string.Empty;
        }

		/// <summary>
		/// Gets the test folder
		/// </summary>
		/// <returns>The test folder</returns>
		string GetTestFolder()
		{
			return Path.GetDirectoryName(Receiver.Destination).EnsurePathEnding();
		}

		/// <summary>
		/// Gets the test file name
		/// </summary>
		/// <returns>The test file name</returns>
		string GetTestFileName()
		{
			return "ConProTest.txt";
		}

		/// <summary>
		/// Converts the output stream to a Memory stream
		/// </summary>
		/// <returns>The memory stream</returns>
		MemoryStream AsMemoryStream()
		{
			// Uses Encoding.Default to match StreamToStr on the reading side.
			return new MemoryStream(Encoding.Default.GetBytes(m_TxtDoc.ToString()));
		}
        #endregion
    }
}
