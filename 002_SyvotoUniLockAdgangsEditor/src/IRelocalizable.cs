namespace Syvoto.UniLock.AdgangsEditor {
    /// <summary>
    /// A class that can have its strings that are displayed to the user relocalized at any point.
    /// </summary>
    internal interface IRelocalizable {
        /// <summary>
        /// Swap all language strings with those stored in the dictionary
        /// </summary>
        void Relocalize();
    }
}
