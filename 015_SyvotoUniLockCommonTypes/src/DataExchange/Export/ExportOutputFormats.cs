namespace Syvoto.UniLock.Common.Types.DataExchange.Export
{
    // Don’t change number sequence!
    public enum ExportOutputFormats
    {
        Xml,

        CSV,

        WebService,

        SNMP,
        
        ConPro,
        // Other spellings that callers use for the members above.
        Csv = CSV,
        Webservice = WebService,
        XML = Xml,
        // Values that callers use and the list above lacks.
        F22 = 5,
        File = 6,
        FileText = 7,
        File_Experimental_Lock_XML_Format = 8,
        Json = 9,
        None = 10,
        Pdf = 11,
        SyvotoLogger = 12,
    }
}
