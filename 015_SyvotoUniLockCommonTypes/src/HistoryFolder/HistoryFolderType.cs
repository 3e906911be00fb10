namespace Syvoto.UniLock.Common.Types.HistoryFolder
{
   /// <summary>
   /// UnitTest is negative so it stays apart from the positive production folder types.
   /// </summary>
   public enum HistoryFolderType
   {
      UnitTest = -1,
      Import = 1,
      Maintenance = 2,
      WebAPI = 3,
      // Values that callers use and the list above lacks.
      ChannelFolderName = Import,
   }
}
