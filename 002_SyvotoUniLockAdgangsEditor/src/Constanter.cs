namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>Fixed values of the control units that the editor's windows show.</summary>
    internal static class Constanter
    {
        /// <summary>The number of keys an LS10 with the small SAM holds.</summary>
        public const int LS10_SAM_ANTAL_NOEGLER_2500 = 2500;

        /// <summary>The number of keys an LS10 with the large SAM holds.</summary>
        public const int LS10_SAM_ANTAL_NOEGLER_3500 = 3500;
    }
}
