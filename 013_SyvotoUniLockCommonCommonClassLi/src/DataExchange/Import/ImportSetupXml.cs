
/*
 * Import setup for XML sources with one flag, ImportPersonsOnly, set only by a constructor; the
 * parameterless constructor passes false.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    public class ImportSetupXml : ImportSetup
    {
        public ImportSetupXml()
            : this(false)
        {
        }
        public ImportSetupXml(bool importPersonsOnly)
        {
            ImportPersonsOnly = importPersonsOnly;
        }

        public bool ImportPersonsOnly { get; private set; }
    }
}
