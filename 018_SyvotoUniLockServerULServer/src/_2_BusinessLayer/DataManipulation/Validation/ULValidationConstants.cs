/*
 * Fixed message texts for operator and operator-group validation failures, exposed as public
 * string constants.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation
{
    /// <summary>
    /// Because these are const, their values are copied into each referencing assembly at compile
    /// time. A changed text reaches another assembly only after that assembly is rebuilt.
    /// </summary>
    public class ULValidationConstants
    {
        /// <summary>
        /// The angle brackets are literal text, not markup.
        /// </summary>
        public const string CantRemoveStaticSystemMembership = "You can not remove the <Administrators> group from the Administrator operator";
        public const string CantDeleteSystemOperatorsAndGroups = "You can not remove the built-in Operators and OperatorGroups";
        public const string MissingValidOperatorGroup = "Missing a valid OperatorGroup";
        public const string CantAssignBuiltInOperatorGroup = "BuiltIn OperatorGroup is only for the BuiltIn Operators";
        public const string BuiltInReadOnlyViolation = "BuiltIn Operators are readonly";
        public const string MissingMembership = "Operator is not a member of the specified OperatorGroup";
        public const string InsufficientOperatorRights = "You do not have the necessary rights to make these changes";
        public const string AssignInvalidOperatorRights = "Operators can't assign more rights, than they have";
        public const string ReadonlyViolation = "Can't edit a readonly field";
        public const string OnlyAdminCanEditOperatorsAndOperatorGroups = "Only <Administrators> group can edit Operators and OperatorGroups";
        public const string OnlySystemAdminCanEditSystemAdmin = "Only 'Administrator' can edit 'Administrator'";
        public const string ChangeOwnRightsViolation = "Operators can not change their own rights";
        public const string CanOnlyCreateUniLockOperators = "Can't create operators of that type";
        /// <summary>
        /// Contains a {0} placeholder and needs string.Format with one argument. If it is shown
        /// unformatted, the braces appear literally.
        /// </summary>
        public const string OperatorPropertyMissing = "Operator missing [{0}]";
        public const string OperatorHasBeenDeleted = "Operator has been deleted";
    }
}
