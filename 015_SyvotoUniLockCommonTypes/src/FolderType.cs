namespace Syvoto.UniLock.Common.Types
{
  /// <summary>
  /// Only the first member is pinned to zero; the rest follow declaration order, so append new
  /// folders at the end.
  /// </summary>
  public enum FolderType
  {
    AppFilesRoot = 0,
    AppFilesDoc,
    AppDataRoot,
    AppDataData,
    AppDataPictures,
    AppDataWeb,
    AppDataIDCard,
    AppDataDemo,
    AppDataDemoPictures,
    AppDataBackup,
    AppDataBackupPictures,
    AppDataTraceLog,
    AppFolderFirmware,
    AppDataExport,
    AppFolderDocumentation,
    AppDataCustomWebPages,
    AppDataRestore,
    AppDataHistoryRoot,
    AppDataHistoryImport,
    AppDataHistoryMaintenance,
    AppDataHistoryUnitTest,
    AppDataHistoryWebAPI
  }
}
