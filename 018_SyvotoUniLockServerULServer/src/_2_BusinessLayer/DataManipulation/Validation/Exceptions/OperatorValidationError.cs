/*
 * Lists the reasons an operator edit can be rejected. Each value carries its message in a
 * Description attribute, and some messages hold composite-format placeholders such as {0} that are
 * filled in when the message is built.
 */
using System.ComponentModel;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions
{
    public enum OperatorValidationError
    {
        [Description("Assigning rights of a higher level than that of the Operator's (Rights)")]
        AssignInvalidOperatorRights,
        [Description("The field '{0}' is read-only")]
        ReadOnlyField,
        [Description("Editing rights of a build-in operator")]
        EditBuiltInOperator,
        [Description("Editing rights of Admin")]
        EditAdmin,
        [Description("Editing own rights")]
        EditOwnRights,
        /// <summary>
        /// {0} is the configured operator type and {1} is the required one, so the configured type
        /// must come first among the format arguments.
        /// </summary>
        [Description("Configured operator does not match required {1} but is a {0}")]
        InvalidOperatorType,
        [Description("Missing configuration of '{0}'")]
        MissingField,
        [Description("Deleting an operator is an illegal operation")]
        OperatorDeleted,
        [Description("Assigning built-in operator group")]
        AssignBuiltInOperatorGroup
    }
}
