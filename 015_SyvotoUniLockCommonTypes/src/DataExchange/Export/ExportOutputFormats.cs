namespace Syvoto.UniLock.Common.Types.DataExchange.Export
{
    // Don’t change number sequence!
    public enum ExportOutputFormats
    {
        Xml,

        CSV,

        WebService,

        SNMP,
        
        ConPro
    }
}
