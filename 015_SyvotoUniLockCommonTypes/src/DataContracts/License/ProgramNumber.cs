namespace Syvoto.UniLock.Common.Types.DataContracts.License
{
    /// <summary>
    /// The program (PCS) number a licence file is made out for; the numbers are the software
    /// numbers of the programs (see SoftwareNumber).
    /// </summary>
    public enum ProgramNumber
    {
        PCS125 = 125,   // UniLock
        PCS131 = 131,   // Adgangsstatistik
        PCS134 = 134,   // Polcodeedit
    }
}
