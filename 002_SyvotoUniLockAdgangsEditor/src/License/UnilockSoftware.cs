namespace Syvoto.UniLock.AdgangsEditor.License
{
    /// <summary>
    /// The software versions the editor reads its licence rights for (1.0, as the editor's
    /// main window reads them).
    /// </summary>
    public static class UnilockSoftware
    {
        public const ushort Adgangseditor = 0x100;
    }
}
