namespace Syvoto.UniLock.AdgangsEditor.Loader.Step {
        /// <summary>
        /// Single-bit values, so states can be combined or tested as a bit mask.
        /// </summary>
        public enum AELoadStepState
        {
            Created       = 0x0001,
            Initialized   = 0x0002,
            Pending       = 0x0004,
            Success       = 0x0008,
            Warning       = 0x0010,
            Failed        = 0x0020,
            // A step done and the loader going on to the next one.
            NextStep      = Success
                                  
        } 

}
