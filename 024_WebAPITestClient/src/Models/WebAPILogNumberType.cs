using System.CodeDom.Compiler;

namespace WebAPITestClient.Models
{

    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum WebAPILogNumberType {

        Unknown,

        ProgramBuild,

        ProgramVersion,

        ControlPointIdNumber,

        KeyCode,

        ControlPointSecurityLevel,

        ControlPointArmTimeMinutesSinceMidnight,

        ChecksumPC,

        ChecksumControlPoint,

        LogCount,

        ControlPointInputNumber,

        ControlPointOutputNumber,

        NumberOfOverflows,

        ChecksumValueBefore,

        ChecksumValueAfter,

        ArmTimeMinutesSinceMidnight,

        WebServerPort,

        Minutes,

        NumberOfDisarmedAlarms,

        KeysChangedInControlPoint,

        NumberOfImportHandled,

        NumberOfImportErrors,

        NumberOfImportWarnings,

        MaxAlarms,

        AsteriskNumber,

        RarelyUsedKey,

        LogCleanupNumberDeleted,

        KeyNumber,

        WebAPIPort,
    }
}
