namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    public interface IIDCardContainerSelector
    {
        /// <summary>
        /// Propoerty for the Radio Buttons
        /// True -> SelectedCard = Front  False -> SelectedCard = Back
        /// </summary>
        bool FrontSelected { get; set; }
        /// <summary>
        /// Returns the front or back container according to FrontSelected.
        /// </summary>
        IIDCardContainer SelectedCard { get; }
        /// <summary>
        /// Deletes all Elements of all Cards
        /// </summary>
        void DeleteAllElements();
        void CopySelectedElementToBack();
        void CopySelectedElementToFront();
    }
}
