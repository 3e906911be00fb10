/*
 * Names the program and application-data folders, from the install root (0) through data,
 * pictures, web, ID card, demo, backup, trace log, firmware, export, documentation and history
 * folders (21). Many aliases share those values: Data, DataMain, DataSystem, DataFolderPath and
 * EventImage are all AppDataData (3), so a dictionary keyed by this enum treats them as one key.
 */
namespace Syvoto.UniLock.Common.Types
{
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
    /// <summary>
    /// AppDataHistoryWebAPI is 21, the last positional value. The new values below start at 24.
    /// </summary>
    AppDataHistoryWebAPI,
    // Other spellings that callers use for the members above.
    Data = AppDataData,
    DataMain = AppDataData,
    DataSystem = AppDataData,
    DataFolderPath = AppDataData,
    HistoryData = AppDataHistoryRoot,
    LogFileFolder = AppDataHistoryRoot,
    LogFileRepository = AppDataHistoryRoot,
    CentralPictures = AppDataPictures,
    CustomImages = AppDataPictures,
    InstallMain = AppFilesRoot,
    UnilockProgram = AppFilesRoot,
    ProgramSharedFolder = AppDataRoot,
    CommonApplicationData = AppDataRoot,
    Log = AppDataTraceLog,
    WEB_API_TRACE_LOG = AppDataTraceLog,
    Poller = AppDataTraceLog,
    UnilockDocumentation = AppFolderDocumentation,
    Firmware = AppFolderFirmware,
    ClientFirmwareFiles = AppFolderFirmware,
    FirmwareFolderCV12 = AppFolderFirmware,
    DatabaseDemo = AppDataDemo,
    IDCardDesign = AppDataIDCard,
    ID_CARD_IMAGE_DIR = AppDataIDCard,
    DatabaseBackup = AppDataBackup,
    Web = AppDataWeb,
    XmlDirPages = AppDataWeb,
    CUSTOM_WEBSITES = AppDataCustomWebPages,
    PollerExports = AppDataExport,
    WEB_API_HIST_LOG = AppDataHistoryWebAPI,
    // Values that callers use and the list above lacks.
    EventImage = AppDataData,
    /// <summary>
    /// LocalDefault, OnvifPlayerFolder, No, eCustomInstallerAppData and AppManager take 24, 26, 27,
    /// 29 and 30. License is AppDataRoot (2) and adds no folder.
    /// </summary>
    LocalDefault = 24,
    OnvifPlayerFolder = 26,
    No = 27,
    License = AppDataRoot,
    eCustomInstallerAppData = 29,
    AppManager = 30,
    // The editor's IP device panel names the folder where the server's update reads the firmware
    // files (ClientFirmwareFiles) AppUpdateLocation.
    AppUpdateLocation = AppFolderFirmware,
  }
}
