using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Video
{
    public class VideoViewerWindowTests
    {
        [Fact]
        public void TheToolbarsVideoViewerOpensAndIsTheWindowACameraIsPlayedIn()
        {
            // No operations are given answers.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            using (var main = new Form { IsMdiContainer = true })
            {
                // Visible stays false while a parent is hidden, so the host is shown first.
                main.Show();
                var manager = EditorHarness.WindowManager(main);

                // Editor.OnObjectWindowButtonClicked -> ShowObjectWindow(tsbtnVideoViewer.Tag)
                var viewer = Assert.IsType<VideoViewerForm>(manager.ShowObjectForm(UniLockObjectType.VideoViewer));
                Assert.True(viewer.Visible);

                // The log viewer's camera path (LogViewer.OnConnectCallback) hands its camera to this window.
                Assert.Same(viewer, manager.ShowChildForm(ChildFormKind.VideoViewer));
            }
        }
    }
}
