/*
 * Checks that the Exchange panel's booking resources selector exposes, through its view, the same
 * two grid controls found by name in its control tree.
 */
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MicrosoftExchangeIntegration;
using Xunit;

namespace UniLock.Tests.SetupPanels
{
    public class ResourceSelectorTests
    {
        [Fact]
        public void ExchangePanelHandsBothResourceGridsToTheSelectorView()
        {
            using (var panel = new SPMsExchangeServer())
            {
                var selector = panel.View.BookingResourcesSelector;

                // Find searches nested controls and takes the first match, and Assert.Same demands
                // that very instance, not an equal one.
                Assert.Same(selector.Controls.Find("ulxgSelectedResources", true)[0], selector.View.SelectedGrid);
                Assert.Same(selector.Controls.Find("ulxgAvailableResources", true)[0], selector.View.AvailableGrid);
            }
        }
    }
}
