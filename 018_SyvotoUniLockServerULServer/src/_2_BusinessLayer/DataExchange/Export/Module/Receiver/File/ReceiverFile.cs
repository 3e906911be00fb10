/*
 * Writes export data to a single file at the configured path, which may be on a network share
 * reached with a poller user account. Open, Load, Fill and Delete run their work through
 * ExecuteFileAction. For a UNC folder, ExecuteFileAction first checks the account and lazily opens
 * one network share accessor, which is kept for the object's lifetime and released by the
 * finalizer. The usual order is Open, which prepares the folder and checks an existing file; then
 * Fill or Load, which opens the file exclusively into m_FileStream; then Close or ClearData, which
 * releases it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Security;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File
{
    [DataContract(Namespace = @"http://contracts.example/datacontracts/2010/02/03")]
    public class ReceiverFile : Receiver
    {
        /// <summary>
        /// Opened with FileShare.None, so no other process can open the file while this is set.
        /// Null means no file is open, and Fill will open one.
        /// </summary>
        private FileStream m_FileStream;
        private readonly int m_MaxAllowedFileSize;
        /// <summary>
        /// Used only when the folder is a UNC path. It may be null, in which case ExecuteFileAction
        /// traces an error for UNC targets.
        /// </summary>
        private readonly PollerUserAccount m_PollerAccount;
        private readonly string m_Folder;
        /// <summary>
        /// Created on first UNC access by GetNetworkShareAccessor and reused by later calls until
        /// DisposeNetworkAccessor releases it.
        /// </summary>
        private NetworkShareAccessor m_NetworkAccessor;

        public ReceiverFile(IExchangeDriverSetupFilePath setup, PollerUserAccount pollerAccount) : base(setup.Path)
        {
            // 10 * 1024 * 1024 = 10,485,760 bytes. Open rejects an existing file only when it is
            // strictly larger, so a file of exactly this size passes.
            m_MaxAllowedFileSize = 10 * 1024 * 1024;//10 MB max file size
            m_PollerAccount = pollerAccount;
            // For \\server\share\out\a.csv this is \\server\share\out. It becomes empty when the
            // path is null or empty, and ExecuteFileAction builds a Uri from it.
            m_Folder = !string.IsNullOrEmpty(setup.Path) ? System.IO.Path.GetDirectoryName(setup.Path) : string.Empty;
        }

        /// <summary>
        /// The network share accessor is released only here, so a share session stays open as long
        /// as the object is alive.
        /// </summary>
        ~ReceiverFile()
        {
            DisposeNetworkAccessor();
        }

        /// <summary>
        /// Null before Load or Fill and after Close.
        /// </summary>
        public override System.IO.Stream Data
        {
            get { return m_FileStream; }
        }

        public override WriteReturnCodesEnum Open()
        {
            // Closes a stream left from an earlier run first, so the size and read-only checks
            // below see the file without this object's own exclusive handle.
            if (m_FileStream != null)
            {
                Close();
            }

            WriteReturnCodesEnum eRet = WriteReturnCodesEnum.efail;

            try
            {
                ExecuteFileAction(() =>
                {
                    // The result starts from whether the folder exists or could be made. The
                    // checks that follow can only replace it with eMaxFilesize; they never turn a
                    // failure into success.
                    eRet = FileUtils.EnsureFolderExists(Destination) ? WriteReturnCodesEnum.esuccess : WriteReturnCodesEnum.efail;

                    //file exists
                    if (System.IO.File.Exists(Destination))
                    {
                        //Max. 10 MB file
                        if (FileUtils.GetFileSize(Destination) > m_MaxAllowedFileSize)
                        {
                            eRet = WriteReturnCodesEnum.eMaxFilesize;

                            return;
                        }

                        //Remove ReadOnly file attribute
                        if (FileUtils.IsFileReadOnly(Destination))
                        {
                            // Clearing the attribute lets Fill later open the file with ReadWrite
                            // access and lets Delete remove it.
                            FileUtils.RemoveReadOnly(Destination);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ReceiverFile::Open  Exception  {0}", ex.ToString());
                throw;
            }

            return eRet;
        }
        /// <summary>
        /// Opens an existing destination for exclusive read and write. Returns efail without
        /// creating anything when the file is missing, and also when opening throws, after tracing
        /// the error.
        /// </summary>
        public override WriteReturnCodesEnum Load()
        {
            WriteReturnCodesEnum eRet = WriteReturnCodesEnum.efail;

            ExecuteFileAction(() =>
            {
                try
                {
                    if (System.IO.File.Exists(Destination))
                    {
                        var fileInfo = new FileInfo(Destination);
                        m_FileStream = fileInfo.Open(FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                        eRet = WriteReturnCodesEnum.esuccess;
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("ReceiverFile::Load  Exception  {0}", ex.ToString());
                }
            });

            return eRet;
        }
        /// <summary>
        /// Replaces the whole file content with the bytes of memoryStream. When no stream is open
        /// yet, it first opens the file, creating it if needed.
        /// </summary>
        public override WriteReturnCodesEnum Fill(MemoryStream memoryStream)
        {
            WriteReturnCodesEnum eRet = WriteReturnCodesEnum.efail;
            ExecuteFileAction(() =>
            {
                try
                {
                    if (m_FileStream == null)
                    {
                        var fileInfo = new FileInfo(Destination);
                        m_FileStream = fileInfo.Open(FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    }

                    m_FileStream.Position = 0;
                    // File needs to be fully replaced to allow send or zip it
                    m_FileStream.Write(memoryStream.ToArray(), 0, (int)memoryStream.Length);
                    // Trims leftover old content. Writing 40 bytes over a 100-byte file leaves
                    // bytes 40 to 99 in place until SetLength cuts the file to 40 bytes.
                    m_FileStream.SetLength(memoryStream.Length);
                    eRet = WriteReturnCodesEnum.esuccess;
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("ReceiverFile::Fill  Exception  {0}", ex.ToString());
                }
            });

            return eRet;
        }
        /// <summary>
        /// Fill already writes straight to the file, so there is nothing to do and success is
        /// always reported.
        /// </summary>
        public override WriteReturnCodesEnum Save()
        {
            return WriteReturnCodesEnum.esuccess;
        }

        public override WriteReturnCodesEnum ClearData()
        {
            // The stream holds the file with FileShare.None, so it is closed first; otherwise the
            // delete would fail on this object's own handle. ClearData returns esuccess whatever
            // Close and Delete return.
            Close();
            Delete();

            return WriteReturnCodesEnum.esuccess;
        }


        public override WriteReturnCodesEnum Delete()
        {
            WriteReturnCodesEnum eRet = WriteReturnCodesEnum.efail;

            ExecuteFileAction(() =>
            {
                try
                {
                    // File.Delete does not throw when the file is missing but its folder exists,
                    // so deleting an absent file still returns esuccess.
                    System.IO.File.Delete(Destination);
                    eRet = WriteReturnCodesEnum.esuccess;
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("ReceiverFile::Delete  Exception  {0}", ex.ToString());
                }
            });

            return eRet;
        }
        public override WriteReturnCodesEnum Close()
        {
            WriteReturnCodesEnum eRet = WriteReturnCodesEnum.efail;
            try
            {
                if (m_FileStream != null)
                {
                    m_FileStream.Close();
                    // Resetting to null lets a later Fill or Load open a new stream and makes a
                    // second Close harmless.
                    m_FileStream = null;
                }

                eRet = WriteReturnCodesEnum.esuccess;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ReceiverFile::Close  Exception  {0}", ex.ToString());
            }

            return eRet;
        }

        /// <summary>
        /// Exceptions from the Uri, the share access or the action itself are traced and swallowed.
        /// Callers learn of failure only through the result the action sets.
        /// </summary>
        private void ExecuteFileAction(Action action)
        {
            try
            {
                // The Uri constructor accepts only an absolute path. An empty or relative m_Folder
                // throws here, the catch below traces it, and the action does not run.
                var uri = new Uri(m_Folder);
                // A local path such as C:\Export gives a file Uri that is not UNC, so the account
                // checks are skipped.
                if (uri.IsUnc)
                {
                    if (m_PollerAccount == null)
                    {
                        SyvotoTrace.Tracer.TraceError("ReceiverFile::ExecuteFileAction  unable to access target path  '{0}', poller user account missing",
                            m_Folder);
                    }
                    else if (string.IsNullOrEmpty(m_PollerAccount.Username) || string.IsNullOrEmpty(m_PollerAccount.DomainNameAlwaysValid))
                    {
                        SyvotoTrace.Tracer.TraceError("ReceiverFile::ExecuteFileAction  unable to access target path  '{0}', poller user account inadequate  '{1}'  '{2}'",
                            m_Folder, m_PollerAccount.Username, m_PollerAccount.DomainNameAlwaysValid);
                    }
                    else if (GetNetworkShareAccessor() == null)
                    {
                        SyvotoTrace.Tracer.TraceError("ReceiverFile::ExecuteFileAction  unable to access target path  '{0}', using poller user account  '{1}'",
                            m_Folder, m_PollerAccount.Username);
                    }
                }

                action();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ReceiverFile::ExecuteFileAction  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Returns the cached accessor or asks ULNetworkShareAccessor to open one for m_Folder with
        /// the poller account. A null result is not cached, so the next call tries again.
        /// </summary>
        private NetworkShareAccessor GetNetworkShareAccessor()
        {
            if (m_NetworkAccessor == null)
            {
                m_NetworkAccessor = ULNetworkShareAccessor.Access(m_Folder, m_PollerAccount);
            }
            return m_NetworkAccessor;

        }

        /// <summary>
        /// Traces and swallows any exception, which matters because this runs from the finalizer.
        /// </summary>
        private void DisposeNetworkAccessor()
        {
            try
            {
                if (m_NetworkAccessor == null)
                {
                    return;
                }
                m_NetworkAccessor.Dispose();
                m_NetworkAccessor = null;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ReceiverFile::DisposeNetworkAccessor  Exception  {0}", ex.ToString());
            }
        }
    }
}
