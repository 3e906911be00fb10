/*
 * Builds CSV text in a StringBuilder and saves it through the receiver. Write calls Open, which
 * loads the receiver's current content into the buffer unless clearFile is set. It then calls
 * data.Write, which walks the driver-specific format and calls back CreateFolder, WriteData and
 * ItemsWrittenToFolder to add rows. Finally Close encodes the buffer, hands it to the receiver and
 * saves it. Close always clears the buffer, so no text carries over from one Write to the next.
 * The receiver is locked inside Open and inside Close, but not during the row callbacks between
 * them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Syvoto;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    public class OutputWriterCsv : OutputWriter
    {
        /// <summary>
        /// Holds the whole file text during one Write: any loaded existing content first, followed
        /// by the new rows.
        /// </summary>
        private StringBuilder m_TxtDoc;
        private readonly Encoding m_Encoding;
        private readonly char m_SeparatorSign;
        private readonly bool m_AddHeader;
        private readonly bool m_ClearFile;

        public OutputWriterCsv(IReceiver receiver, char separatorSign = ',', bool addHeader = false, bool clearFile = false, Encoding encoding = null)
            : base(receiver)
        {
            // The default UTF8Encoding emits a byte order mark and throws on characters it cannot
            // encode, such as a lone surrogate; GetByteArray catches that exception.
            m_Encoding = encoding ?? new UTF8Encoding(true, true);
            m_SeparatorSign = separatorSign;
            m_AddHeader = addHeader;
            m_ClearFile = clearFile;
            ClearData();
        }

        public override int DelayAfterWriteMin => 1000;
        public override int DelayAfterWriteMax => 60000;

        /// <summary>
        /// Points a temporary file receiver at test.csv in the same folder as the current
        /// destination, writes one sample access registration, deletes the file and reports the
        /// result. The finally block restores the original receiver even if the write throws.
        /// </summary>
        public override void Test()
        {
            var orgReceiver = Receiver;
            try
            {
                Receiver = new ReceiverFile(new ExchangeDriverSetupFilePath(false, string.Empty, GetTestFolder(), GetTestFileName()), null);

                var data = new DriverSpecificFormatAccessRegistration(new ExportTaskAccessRegistration(
                    ExportTaskModeEnum.Create,
                    "MyNameIsBondJamesBond",
                    new DateTime(2001, 2, 3, 4, 5, 6),
                    0x1001,
                    0x12345678,
                    "Example Street 1",
                    "1234",
                    "Exampletown",
                    1));
                var result = Write(data, out _);
                Receiver.Delete();

                ReturnTestResult(result);
            }
            finally
            {
                Receiver = orgReceiver;
            }
        }

        public override WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks)
        {
            removedTasks = 0;
            var result = WriteReturnCodesEnum.No;
            // The result is Ok only if Open, data.Write and Close all return Ok. When data.Write
            // fails, Close is still called so the receiver is released, but its result is
            // discarded.
            if (Open() == WriteReturnCodesEnum.Ok)
            {
                result = data.Write(this, null, out removedTasks);
                if (result == WriteReturnCodesEnum.Ok)
                {
                    result = Close();
                }
                else
                {
                    Close();
                }
            }
            OnActionInfo(result + " (Skrivning til kommasepareret fil)", result);
            return result;
        }

        public override WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder, out int removedTasks)
        {
            removedTasks = 0;
            if (!(data is DriverSpecificFormatData d))
            {
                return WriteReturnCodesEnum.No;
            }

            // Each value is followed by a separator, and ItemsWrittenToFolder later strips the
            // last one. With a separator of ',' and StringLength 5, "42" becomes "00042," when
            // LeadingZeros is set, and "   42," for right alignment. PadLeft never shortens a
            // value that is longer than StringLength.
            foreach (var item in d.Values)
            {
                if (d.LeadingZeros && d.StringLength > 0)
                {
                    m_TxtDoc.Append(item.Value.PadLeft((int)d.StringLength, '0') + m_SeparatorSign);
                }
                else if (d.StringAlignment == Alignment.Right && d.StringLength > 0)
                {
                    m_TxtDoc.Append(item.Value.PadLeft((int)d.StringLength, ' ') + m_SeparatorSign);
                }
                else
                {
                    m_TxtDoc.Append(item.Value + m_SeparatorSign);
                }
            }
            if (data.EqualsTask)
            {
                removedTasks = 1;
            }
            return WriteReturnCodesEnum.Ok;
        }

        public override object CreateFolder(IDriverSpecificFormat data, object parentFolder)
        {
            // A header row is written only before the first row of an empty buffer. It is
            // therefore skipped when existing file content was loaded, and written when clearFile
            // left the buffer empty.
            if (m_AddHeader && data.EqualsTask && m_TxtDoc.Length == 0)
            {
                var folder = data as DriverSpecificFormatFolder;
                if (folder != null)
                {
                    foreach (IDriverSpecificFormat item in folder)
                    {
                        m_TxtDoc.Append(item.Name + m_SeparatorSign);
                    }
                }
                m_TxtDoc.Append(Environment.NewLine);
            }
            // No folder object is needed for flat CSV output, so null is passed back to the
            // traversal.
            return null;
        }

        public override void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder)
        {
            // Closes a task's row, so "a,b," becomes "a,b" followed by a newline. The Length check
            // keeps RemoveEndLineSeparatorSign from indexing an empty buffer.
            if (data.EqualsTask && m_TxtDoc.Length > 0)
            {
                RemoveEndLineSeparatorSign();
                m_TxtDoc.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// Returns the receiver's Open result even when Load fails; in that case the buffer is
        /// emptied so the file is rewritten from scratch. With clearFile set, Fill is skipped by
        /// short-circuit evaluation and only the receiver's data is cleared.
        /// </summary>
        protected WriteReturnCodesEnum Open()
        {
            var result = WriteReturnCodesEnum.No;
            lock (Receiver)
            {
                result = Receiver.Open();
                if (result == WriteReturnCodesEnum.Ok)
                {
                    if (Receiver.Load() == WriteReturnCodesEnum.Ok)
                    {
                        if ((m_ClearFile || Fill(Receiver.Data) != WriteReturnCodesEnum.Ok))
                        {
                            Receiver.ClearData();
                        }
                    }
                    else
                    {
                        ClearData();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Any exception is swallowed and reported as No. Because ClearData runs first, a failed
        /// read leaves the buffer empty.
        /// </summary>
        protected WriteReturnCodesEnum Fill(Stream data)
        {
            WriteReturnCodesEnum result = WriteReturnCodesEnum.No;
            try
            {
                ClearData();
                m_TxtDoc.Append(StreamToStr(data));
                result = WriteReturnCodesEnum.Ok;
            }
            catch (Exception)
            { }
            return result;
        }

        protected WriteReturnCodesEnum Close()
        {
            WriteReturnCodesEnum result = WriteReturnCodesEnum.No;
            lock (Receiver)
            {
                try
                {
                    var stream = AsMemoryStream();
                    // A null stream means the text could not be encoded, so nothing is filled or
                    // saved and the result stays No.
                    if (stream != null && Receiver.Fill(stream) == WriteReturnCodesEnum.Ok)
                    {
                        result = Receiver.Save();
                    }
                }
                finally
                {
                    Receiver.Close();
                    ClearData();
                }
            }
            return result;
        }

        protected void ClearData()
        {
            m_TxtDoc = new StringBuilder();
        }

        private void RemoveEndLineSeparatorSign()
        {
            if (m_TxtDoc[m_TxtDoc.Length - 1] == m_SeparatorSign)
            {
                m_TxtDoc.Remove(m_TxtDoc.Length - 1, 1);
            }
        }

        /// <summary>
        /// A null or zero-length stream yields an empty string. This StreamReader constructor also
        /// detects a byte order mark, so a UTF-8 BOM in the loaded file is honoured and not copied
        /// into the text.
        /// </summary>
        private string StreamToStr(Stream data)
        {
            if (data == null || data.Length <= 0)
            {
                return string.Empty;
            }

            var sr = new StreamReader(data, Encoding.Default);
            return sr.ReadToEnd();
        }

        private string GetTestFolder()
        {
            return Path.GetDirectoryName(Receiver.Destination).EnsurePathEnding();
        }

        private string GetTestFileName()
        {
            return "test.csv";
        }

        private MemoryStream AsMemoryStream()
        {
            var byteArray = GetByteArray(m_TxtDoc.ToString());
            return byteArray == null ? null : new MemoryStream(byteArray);
        }

        private byte[] GetByteArray(string value)
        {
            byte[] byteArray = null;
            try
            {
                // The encoding's preamble, the BOM for the default encoding, is written before the
                // text on every save.
                byteArray = m_Encoding.GetPreamble().Concat(m_Encoding.GetBytes(value)).ToArray();
            }
            catch (EncoderFallbackException ex)
            {
                // An unencodable surrogate pair is traced as both of its code units, and a single
                // unencodable character as one, each in U+XXXX form.
                SyvotoTrace.Tracer.TraceError("ExportOutputWriterCSV:GetByteArray - Unable to encode {0} at index {1}",
                     ex.IsUnknownSurrogate() ? $"U+{Convert.ToUInt16(ex.CharUnknownHigh):X4} U+{Convert.ToUInt16(ex.CharUnknownLow):X4}" : $"U+{Convert.ToUInt16(ex.CharUnknown):X4}",
                     ex.Index);
            }
            // On an encoding error null is returned and nothing is saved.
            return byteArray;
        }
    }
}
