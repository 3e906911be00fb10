/*
 * Checks how the editor opens the video viewer window and how the video overview passes a clicked
 * viewer's server on for loading. Both tests first give EditorHarness a data source of named
 * answers. The first test opens the viewer through the window manager of a shown MDI parent. The
 * second reaches private controls of ObjectVideoOverview by reflection and raises their Click.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.Types;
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
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            using (var main = new Form { IsMdiContainer = true })
            {
                main.Show();
                var manager = EditorHarness.WindowManager(main);

                // Editor.OnObjectWindowButtonClicked -> ShowObjectWindow(tsbtnVideoViewer.Tag)
                var viewer = Assert.IsType<VideoViewerForm>(manager.ShowObjectForm(UniLockObjectType.VideoViewer));
                Assert.True(viewer.Visible);

                // The log viewer's camera path (LogViewer.OnConnectCallback) hands its camera to this window.
                Assert.Same(viewer, manager.ShowChildForm(ChildFormKind.VideoViewer));
            }
        }

        /// <summary>A click on a small viewer's picture in the video overview loads the server chosen under it for the large viewer (ShowVideoInLargeView).</summary>
        [Fact]
        public void ClickingASmallOverviewViewerLoadsItsServerForTheLargeViewer()
        {
            var loaded = new List<long>();
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadVideoServer"] = a => { loaded.Add((long)a[0]); return UniLockDBResult.Error; }
            }));
            using (var overview = new ObjectVideoOverview())
            {
                var combo = (ComboBox)typeof(ObjectVideoOverview).GetField("cbOverview1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(overview);
                combo.Items.Add(new KeyValuePair<long, string>(7, "Server"));
                combo.SelectedIndex = 0;
                // Selecting the item may already load its server, so the record is cleared to
                // count only the loads caused by the clicks.
                loaded.Clear();
                foreach (var name in new[] { "vvOverview1", "vvOverview2" })
                {
                    // The second viewer has no server chosen under it.
                    var viewer = typeof(ObjectVideoOverview).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(overview);
                    var picture = typeof(VideoViewer).GetField("pb_VideoViewer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
                    // OnClick is protected on Control, so it is invoked by reflection to raise the
                    // picture box's Click without a real mouse event.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picture, new object[] { EventArgs.Empty });
                }

                // Exactly one load, of OID 7: the first viewer's click loaded its chosen server,
                // and the second viewer's click loaded nothing.
                Assert.Equal(new[] { 7L }, loaded);
            }
        }
    }
}
