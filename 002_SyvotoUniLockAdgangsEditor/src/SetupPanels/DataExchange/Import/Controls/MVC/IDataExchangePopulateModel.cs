/*
 * Fills a model from a driver setup and an image; `in` makes the interface contravariant in the
 * setup type.
 */
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC
{
    
    public interface IDataExchangePopulateModel<in TImportDriverSetup> where TImportDriverSetup : IExchangeDriverSetup
    {
        void Populate(TImportDriverSetup driversetup, Image image);

    }

}
