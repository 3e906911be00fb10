/*
 * Builds the log entry written for a refused domain login and checks how the Web API's log mapper
 * presents it. An LdapException carrying a server diagnostic string is parsed into an error code.
 * That code and the login details are added as number and string elements. The mapped DTO must
 * fall in the Operator category and expose the parsed code by its name.
 */
using System.DirectoryServices.Protocols;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Authentication;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class FailedLoginLogDtoTests
    {
        /// <summary>
        /// The log OperatorManipulator.LogFailedLoginAttempt writes for a refused Active Directory login (a wrong
        /// password, "data 52e"), as GET /logs maps it.
        /// </summary>
        [Fact]
        public void AFailedActiveDirectoryLoginLogMapsToALogDto()
        {
            // ParseErrorDetails turns the exception into an error code value. The test relies on
            // the mapper later printing this value as InvalidCredentials.
            var code = ActiveDirectoryAuthenticator.ParseErrorDetails(new LdapException(49, "The supplied credential is invalid.",
                "80090308: LdapErr: DSID-0C09042A, comment: AcceptSecurityContext error, data 52e, v3839"));
            // The session uses the built-in operator and group singleton instances, so no operator
            // has to be loaded to build the entry.
            var log = new dbLogEntry(PollingLogNumber.Login_UnknownOperator, new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.ULServer));
            log.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.domain_name), "FIRMA"));
            log.Elements.AddElement(new LogEntryElementString(new LogElementTypeString(ElementStringValues.attempt_user_name), "jens"));
            // Enum values are cast to long because number elements hold plain integers; the mapper
            // has to turn this one back into the enum's name.
            log.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.error_code), (long)code));
            log.Elements.AddElement(new LogEntryElementNumber(new LogElementTypeNumber(ElementNumberValues.authentication_type), (long)OperatorAuthenticationType.AuthenticateUsingDomain));

            var dto = new LogDtoMapper(null).MapToDto(log, false);

            Assert.Equal(WebAPILogCategory.Operator, dto.Category);
            // Matching a string element, not a number, checks that the mapper converted the stored
            // code to its name.
            Assert.Contains(dto.Strings, s => s.Type == WebAPILogStringType.OperatorLoginParsedErrorCode && s.Value == "InvalidCredentials");
        }
    }
}
