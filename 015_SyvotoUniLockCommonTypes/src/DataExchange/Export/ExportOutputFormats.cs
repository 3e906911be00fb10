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
        FileText = 7,
        File_Experimental_Lock_XML_Format = 8,
        Json = 9,
        None = 10,
        Pdf = 11,
        SyvotoLogger = WebService,
        // Other spellings that callers use for the members above: the server's UniLock export
        // writes the File format with its XML writer; the editor's format selector and the setup
        // default store Xml.
        File = Xml,
    }
}
