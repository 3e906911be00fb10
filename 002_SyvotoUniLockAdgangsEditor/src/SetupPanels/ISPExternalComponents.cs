/*
 * Holds a settable ManualResetEvent for waiting on downloads, plus a DownloadSuccessful call.
 */
using System.Threading;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {
    public interface ISPExternalComponents {
        ManualResetEvent WaitOnDownloaded { get; set; }
        void DownloadSuccessful();
    }
}
