using System.CodeDom.Compiler;

namespace WebAPITestClient.Models
{

    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum WebAPILogStringType {

        Unknown,

        ProgramRevision,

        ControlPointName,

        PersonName,

        TimeTableName,

        SecurityLevelTimeTableName,

        OperatorName,

        DriveLetter,

        MemorySpace,

        GatewayName,

        AlarmDisarmOperatorName,

        PersonGroupName,

        ExchangeChannelName,

        InputName,

        OutputName,

        ClientMachineAddress,

        DelayedBackupTimeStr,

        DeleteTimeTableName,

        DASGroupName,

        WindowsUser,

        ImportPath,

        AffectedObjectName,

        IntegrationRoom,

        ClientMachineName,

        BackupUserMessage,

        Area,

        SharedFolderName,

        WebAPIStartupErrorMessage,

        WebAPICertificateName,

        InstallationMachine,

        OperatorLoginDomainName,

        OperatorLoginUserName,

        OperatorLoginRawErrorInformation,

        TaskName,

        ExchangeInfo,

        SecurityLevel,

        PreviousSecurityLevel,

        LicenseDemoReason,

        OperatorLogObjectType,

        LicenseState,

        BackupProgressResult,

        OperatorLoginAuthenticationType,

        OperatorLoginParsedErrorCode,

        OperatorGroupName,
    }
}
