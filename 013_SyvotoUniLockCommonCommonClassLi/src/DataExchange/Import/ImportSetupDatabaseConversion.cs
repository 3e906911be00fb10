
/*
 * Holds import settings with a DisregardLicense flag that only the constructors set; the
 * parameterless constructor sets it to true.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public class ImportSetupDatabaseConversion : ImportSetup
    {
        public ImportSetupDatabaseConversion()
            : this(true)
        {
        }
        public ImportSetupDatabaseConversion(bool disregardLicense)
        {
            DisregardLicense = disregardLicense;
        }
        public bool DisregardLicense { get; private set; }
    }
}
