namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    /// <summary>
    /// The column indexes of the formatted print writers' column list (PrintColumnList), by the
    /// names the long form printouts use.
    /// </summary>
    public static class PrintWriterFormatted
    {
        public enum EnumHColumns
        {
            Hovedkolonne_0 = 0,
            Hovedkolonne_1 = 1,
            Hovedkolonne_2 = 2
        }

        public enum EnumKolonner
        {
            Hovedkolonne_0 = EnumHColumns.Hovedkolonne_0
        }
    }
}
