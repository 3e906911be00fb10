namespace Syvoto.UniLock.Common.Types.FilesAndFolders
{
   /// <summary>
   /// Zero means success, and every other value names one failure while reading a hex file.
   /// </summary>
   public enum HexFileResultNumber
   {
      NoError = 0,
      FilenameNull=1,
      FileOpenError=2,
      HexFileError=3,
      ChecksumError=4,
      UnknownRecordType=5,
      Ok = NoError,
      // Values that callers use and the list above lacks.
   }
}
