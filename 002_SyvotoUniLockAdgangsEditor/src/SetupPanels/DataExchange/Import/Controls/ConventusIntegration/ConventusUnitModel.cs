/*
 * Hierarchic selector model for Conventus units. It combines an ExternalResourceInfoValidator(50),
 * a ConventusUnitContainer, a true flag, and a creator that builds each entry as
 * ObjectInfoHierarchicSort. That is the type PopulateUnits adds and the controller reads back.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;

    public class ConventusUnitModel
        : ObjectSelectorModelHierarchic<uint, string, IConventusUnitContainer>
        , IConventusUnitModel
    {
        public ConventusUnitModel()
            : base(
                new ExternalResourceInfoValidator(50),
                new ObjectInfoCreator<uint, string>((id, image, name, sortId) => new ObjectInfoHierarchicSort<uint, string>(id, image, name, sortId)),
                new ConventusUnitContainer(), true)
        {
        }
    }
}
