namespace Syvoto.UniLock.AdgangsEditor.Loader {
    /// <summary>
    /// State of the step
    /// </summary>
    public enum AELoadStepState {
        /// <summary>
        /// Each value is a distinct power of two, so states can be combined bitwise; zero matches
        /// none.
        /// </summary>
        Created = 1,
        Initialzied = 2,
        Pending = 4,
        Success = 8,
        Warning = 16,
        Failed = 32
    }
}
