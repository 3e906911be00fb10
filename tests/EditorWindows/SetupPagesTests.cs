using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.SetupPanels;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    public class SetupPagesTests
    {
        /// <summary>
        /// The Setup window, built as the editor builds it once its service client exists (its designer tree,
        /// image list and every setup page), shows the page asked for: the Onvif and web control pages
        /// (Editor.ShowSetupForm), and the search-name and key/PIN pages, whose tree nodes carry each other's tags no more.
        /// </summary>
        [Fact]
        public void TheSetupWindowShowsThePageAskedFor()
        {
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            using (var setup = new Setup())
            {
                var selected = typeof(Setup).GetField("m_SelectedPanel", BindingFlags.NonPublic | BindingFlags.Instance);
                var pages = new Dictionary<UniLockObjectType, Type>
                {
                    [UniLockObjectType.ExternalComponentOnvif] = typeof(SPExternalComponentsOnvif),
                    [UniLockObjectType.WebControl] = typeof(SPWebControl),
                    [UniLockObjectType.SetupPageSearchNames] = typeof(SPSearchNames),
                    [UniLockObjectType.SetupPageKeyAndPincode] = typeof(SPKeyData),
                };
                foreach (var page in pages)
                {
                    setup.SelectPanel(page.Key);
                    Assert.IsType(page.Value, selected.GetValue(setup));
                }
            }
        }
    }
}
