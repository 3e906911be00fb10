/*
 * Turns the outcome of a persistence operation into a caption and a message for display, built
 * from localized resource texts. Public entry points take either a full database result, whose
 * preset caption or message wins when non-empty, or just its result code. Both routes end in one
 * caption builder and one message builder keyed on the result code. Object descriptions come from
 * a list of object infos addressed by position: index 0 supplies the object named in the caption
 * and at the start of most messages, and higher indexes feed the related types and names that some
 * result codes mention. Extra message arguments are read by position for each result code, and a
 * missing object position degrades to an unspecified-object text; the class holds no state, so
 * calls are independent.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.UnilockCommonResources;

    /// <summary>
    /// A static factory class used to instantiate Persistence Message instances. 
    /// </summary>
    public static class PersistenceMessageFactory
    {
        /// <summary>
        /// Creates Persistence Information based on the provided data. 
        /// </summary>
        /// <param name="caption">An Persistence Message caption.</param>
        /// <param name="message">An Persistence Message message.</param>
        /// <param name="action">An Persistence Action.</param>
        /// <param name="dbResult">An Database Result.</param>
        /// <param name="objectInfos">A list of names of an Persistence Objects</param>
        /// <param name="messageInfoArgs">Arguments of an Persistence Message Info.</param>
        public static void GetPersistenceInfo(
            out string caption,
            out string message,
            PersistenceAction action,
            UniLockDBResult dbResult,
            List<IPersistenceObjectInfo> objectInfos,
            params object[] messageInfoArgs)
        {
            // The caption only looks at the first object info of the list, while the message
            // receives the whole list so that result codes mentioning related objects can read the
            // other positions.
            caption = GetPersistenceCaption(action, dbResult, GetObjectInfo(objectInfos));
            message = GetPersistenceMessage(action, dbResult, objectInfos, messageInfoArgs);
        }

        /// <summary>
        /// Creates Persistence Information based on the provided data. 
        /// </summary>
        /// <param name="caption">An Persistence Message caption.</param>
        /// <param name="message">An Persistence Message message.</param>
        /// <param name="action">An Persistence Action.</param>
        /// <param name="dbResult">An Database Result.</param>
        /// <param name="objectInfo">An Persistence Object Info.</param>
        /// <param name="messageInfoArgs">Arguments of an Persistence Message Info.</param>
        public static void GetPersistenceInfo(
            out string caption,
            out string message,
            PersistenceAction action,
            UniLockDBResult dbResult,
            IPersistenceObjectInfo objectInfo,
            params object[] messageInfoArgs)
        {
            // With a single object info, both parts describe the same object. The message side
            // wraps it in a one-element list, so any result code that reads index 1 or higher gets
            // the unspecified-object text.
            caption = GetPersistenceCaption(action, dbResult, objectInfo);
            message = GetPersistenceMessage(action, dbResult, objectInfo, messageInfoArgs);
        }

        /// <summary>
        /// Creates Persistence Information based on the provided data.
        /// </summary>
        public static void GetPersistenceInfo(
            out string caption,
            out string message,
            PersistenceAction action,
            UniLockDBResult dbResult)
        {
            // The caller supplies no object info, so one is obtained from a freshly created
            // PersistenceObjectInfoFactory. No message arguments are passed, which leaves the
            // params array empty, so only result codes that check for arguments or need none can
            // be formatted through this overload without an IndexOutOfRangeException.
            GetPersistenceInfo(
                out caption,
                out message,
                action,
                dbResult,
                new PersistenceObjectInfoFactory().Get());
        }

        /// <summary>
        /// Creates an Persistence Message caption for the provided data. 
        /// </summary>
        /// <param name="action">An Action Type.</param>
        /// <param name="result">An Database Result.</param>
        /// <param name="objectInfo">An Persistence Object Info.</param>
        public static string GetPersistenceCaption(
            PersistenceAction action,
            UniLockDBResultEnums result,
            IPersistenceObjectInfo objectInfo = null)
        {
            // Stays empty when no object info is given; the result code plays no part in choosing
            // the caption.
            string persistenceCaption = string.Empty;

            // Example: a Save action with an object type of "Person" yields the saving caption
            // text followed by " person", since the type is lower-cased.
            if (objectInfo != null)
                persistenceCaption = GetActionCaptionText(action) + " " + objectInfo.Type.ToLower();

            return persistenceCaption;
        }

        /// <summary>
        /// Creates an Persistence Message caption for the provided data. 
        /// </summary>
        /// <param name="action">An Action Type.</param>
        /// <param name="dbResult">A Database Result.</param>
        /// <param name="objectInfo">An Persistence Object Info.</param>
        public static string GetPersistenceCaption(
            PersistenceAction action,
            UniLockDBResult dbResult,
            IPersistenceObjectInfo objectInfo = null)
        {
            // A caption already carried by the database result takes precedence; only a null or
            // empty one falls through to the caption built from the action and object type.
            if (!string.IsNullOrEmpty(dbResult.PersistenceCaption))
                return dbResult.PersistenceCaption;

            // Only the result code is passed on; no other part of the database result is consulted
            // for the generated caption.
            return GetPersistenceCaption(
                action,
                dbResult.Result,
                objectInfo);
        }


        /// <summary>
        /// Creates an Persistence Message Message for the provided data. 
        /// </summary>
        /// <param name="action">An Action Type.</param>
        /// <param name="result">An Database Result.</param>
        /// <param name="objectInfo">An Persistence Object Info.</param>
        /// <param name="messageInfoArgs">Arguments of an Persistence Message Info.</param>
        public static string GetPersistenceMessage(
            PersistenceAction action,
            UniLockDBResultEnums result,
            IPersistenceObjectInfo objectInfo,
            params object[] messageInfoArgs)
        {
            // A null objectInfo still becomes a one-element list holding null. GetObjectInfo then
            // returns null for it, so the message names an unspecified object.
            return GetPersistenceMessage(
                action,
                result,
                new List<IPersistenceObjectInfo> { objectInfo },
                messageInfoArgs);
        }

        /// <summary>
        /// Creates an Persistence Message Message for the provided data. 
        /// </summary>
        /// <param name="action">An Action Type.</param>
        /// <param name="result">An Database Result.</param>
        /// <param name="objectInfos">A list of names of an Persistence Objects</param>
        /// <param name="messageInfoArgs">Arguments of an Persistence Message Info.</param>
        public static string GetPersistenceMessage(
            PersistenceAction action,
            UniLockDBResultEnums result,
            List<IPersistenceObjectInfo> objectInfos,
            params object[] messageInfoArgs)
        {
            // Each case assigns this exactly once before its break, and so does default, which
            // satisfies definite assignment for the return below.
            string persistenceMessage;

            // Only the cases that compose a two-line info text use the builder. Each call creates
            // a new builder and runs only one case, so it is always empty when such a case starts.
            var builder = new StringBuilder();

            // Most cases build an info text and hand it to GetObjectMessageText, giving the object
            // text, the action phrase, a vertical tab and then the info. The first two cases
            // instead fill a format template with action text, object text and info. Cases that
            // index messageInfoArgs without a prior Any() check require the caller to supply
            // enough arguments, or the array access throws.
            switch (result)
            {
                case UniLockDBResultEnums.EmptyResultSet:
                    // A fixed info text; the action text, the object text at index 0 and this info
                    // fill the three placeholders of the escape-processed template.
                    string info = UnilockResources.DATA_MANIPULATION_INFO_EMPTY_RESULT_SET;
                    persistenceMessage = string.Format(
                        DataManipulationMessageProcessingObjectWithInfo(),
                        GetActionText(action),
                        GetObjectInfoText(result, objectInfos),
                        info);
                    break;
                case UniLockDBResultEnums.ActionFailed:
                case UniLockDBResultEnums.Causality:
                    // With at least one argument, only the first is used, converted to text as the
                    // info. Without any, a shorter template holding just the action and object
                    // text is used.
                    if (messageInfoArgs.Any())
                        persistenceMessage = string.Format(
                            DataManipulationMessageProcessingObjectWithInfo(),
                            GetActionText(action), GetObjectInfoText(result, objectInfos),
                            $"{messageInfoArgs[0]}");
                    else
                        persistenceMessage = string.Format(
                            UnilockResources.DATA_MANIPULATION_MESSAGE_PROCESSING_OBJECT,
                            GetActionText(action), GetObjectInfoText(result, objectInfos));
                    break;
                case UniLockDBResultEnums.AccessCodeIsAlreadyUsed:
                    info = UnilockResources.DATA_MANIPULATION_INFO_PERSON_PIN_CODE_UNIQNESS;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.PersonKeyCodeIsAlreadyUsed:
                    // With an argument, the first one is formatted into the specified key-code
                    // text; otherwise a generic text is used. The same pattern, specified text
                    // with an argument and generic text without, repeats for several codes below.
                    info = messageInfoArgs.Any()
                        ? string.Format(UnilockResources.DATA_MANIPULATION_INFO_PERSON_KEYCODE_UNIQNESS_SPECIFIED, messageInfoArgs[0])
                        : UnilockResources.DATA_MANIPULATION_INFO_PERSON_KEYCODE_UNIQNESS;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.MultipleActiveIdenticalKeysDisalowed:
                {
                    info = UnilockResources.DATA_MANIPULATION_INFO_MULTIPLE_ACTIVE_IDENTICAL_KEYS_DISALLOWED;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.ControlpointLidIsAlreadyUsed:
                    info = UnilockResources.DATA_MANIPULATION_INFO_CONTROLPOINT_LID_UNIQNESS;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.NameIsAlreadyUsed:
                    // The shared template is filled with the label of the conflicting field: NAME
                    // here, and LOGIN_NAME in the next case, whose result code also makes
                    // GetObjectInfoText use its login-name wording.
                    info = string.Format(
                        UnilockResources.DATA_MANIPULATION_INFO_MISSING_NAME, UnilockResources.NAME);
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.LoginNameIsAlreadyUsed:
                    info = string.Format(
                        UnilockResources.DATA_MANIPULATION_INFO_MISSING_NAME, UnilockResources.LOGIN_NAME);
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.ObjectIdIsAlreadyUsed:
                case UniLockDBResultEnums.Unique:
                    // Both codes share one text. The first argument fills the identifier template,
                    // and without arguments the message falls back to the text also used for the
                    // Existing code.
                    info = messageInfoArgs.Any()
                        ? string.Format(UnilockResources.DATA_MANIPULATION_INFO_ID_UNIQNESS, messageInfoArgs[0])
                        : UnilockResources.DATA_MANIPULATION_INFO_CREATE_EXISTING_OBJECT;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.OperationCanceled:
                {
                    // Reported with the object-in-use text regardless of the action or any
                    // arguments.
                    info = UnilockResources.DATA_MANIPULATION_INFO_DELETING_OBJECT_IN_USE;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.TableNotFound:
                    // Unlike most cases, this template is the whole message and carries no object
                    // text. When no argument is given, the UNKNOWN resource fills the placeholder.
                    persistenceMessage = messageInfoArgs.Any()
                        ? string.Format(UnilockResources.DATA_MANIPULATION_MESSAGE_TABLE_NOT_FOUND, messageInfoArgs[0])
                        : string.Format(UnilockResources.DATA_MANIPULATION_MESSAGE_TABLE_NOT_FOUND,
                            UnilockResources.UNKNOWN);
                    break;
                case UniLockDBResultEnums.InvalidKeyData:
                    info = UnilockResources.DATA_MANIPULATION_INFO_KEY_DATA_VALIDATION;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.TooManyContinuousLocalities:
                    // A fixed literal number is formatted into the template instead of a caller
                    // argument; the next case does the same with its own literal.
                    info = string.Format(
                           UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_CONTINUOUS_LOCALITIES, 120);
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.TooManyDasGroups:
                    info = string.Format(
                            UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_DAS_GROUPS, 63);
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.RowNotFound:
                    info = UnilockResources.DATA_MANIPULATION_INFO_OBJECT_NOT_FOUND;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.RightsMissing:
                case UniLockDBResultEnums.Forbidden:
                    // Both codes produce the same not-allowed text, naming the first argument only
                    // when one is present.
                    info = messageInfoArgs.Any()
                        ? string.Format(UnilockResources.DATA_MANIPULATION_INFO_NOT_ALLOWED_SPECIFIED, messageInfoArgs[0])
                        : UnilockResources.DATA_MANIPULATION_INFO_NOT_ALLOWED;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.Existing:
                {
                    info = UnilockResources.DATA_MANIPULATION_INFO_CREATE_EXISTING_OBJECT;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.NotEnoughKeyCodesFound:
                {
                    info = UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_KEYS_IN_USE;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.Null:
                    info = UnilockResources.DATA_MANIPULATION_INFO_OBJECT_NULL;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.AccessCodeIsInvalid:
                {
                    // Requires at least two arguments, which fill the invalid-code template; fewer
                    // arguments throw IndexOutOfRangeException from the array access.
                    info = string.Format(UnilockResources.DATA_MANIPULATION_INFO_PERSON_PIN_CODE_INVALID,
                        messageInfoArgs[0], messageInfoArgs[1]);
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.HostAddressIsAlreadyUsed:
                    info = messageInfoArgs.Any()
                        ? string.Format(
                            UnilockResources.DATA_MANIPULATION_INFO_SPECIFIED_HOST_ADDRESS_UNIQNES_SPECIFIED,
                            messageInfoArgs[0])
                        : UnilockResources.DATA_MANIPULATION_INFO_HOST_ADDRESS_UNIQNESS;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.IncompatibleKeyType:
                {
                    // Here the whole argument array is passed to string.Format. As an object[] it
                    // binds to the params parameter, so its elements fill placeholders {0}, {1}
                    // and so on in order.
                    info = messageInfoArgs.Any()
                        ? string.Format(
                            UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_KEYS_FOR_CONTROLPOINT_SPECIFIED,
                            messageInfoArgs)
                        : UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_KEYS_FOR_CONTROLPOINT;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.UniqueID:
                    info = UnilockResources.DATA_MANIPULATION_INFO_ACCESS_CODE_VALIDATION;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.NoMoreAvailable:
                    // The first argument is read without a check, so at least one must be
                    // supplied.
                    info = string.Format(
                        UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_WEB_SERVICE_IMPORT_CHANNELS_SPECIFIED, messageInfoArgs[0]
                    );
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                case UniLockDBResultEnums.NoMorePendingActions:
                {
                    info = UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_GROUP_MEMBERSHIP_CHANGES;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.TooManySubObjects:
                {
                    // Reads three object positions: the type at index 3 and the type with name at
                    // indexes 1 and 2. The second line also needs the first argument, which fills
                    // the first placeholder of the sub-object template. Example: with only two
                    // object infos, indexes 2 and 3 resolve to null and print as the
                    // unspecified-object text.
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_SPECIFIED, GetObjectType(objectInfos, 3),
                        GetObjectTypeAndName(objectInfos, 1));
                    builder.AppendLine();
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_MAX_NUMBER_OF_SUB_OBJECTS, messageInfoArgs[0], GetObjectType(objectInfos, 3), GetObjectTypeAndName(objectInfos, 2));
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, builder.ToString());
                    break;
                }
                case UniLockDBResultEnums.TooManyObjects:
                {
                    // Unlike the sub-object case, this is a single line using the type at index 1
                    // and the type at index 0, and the first argument is required.
                    info = string.Format(UnilockResources.DATA_MANIPULATION_INFO_MAX_NUMBER_OF_SUB_OBJECTS, messageInfoArgs[0], GetObjectType(objectInfos, 1), GetObjectType(objectInfos));
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.InvalidListSize:
                case UniLockDBResultEnums.InvalidListCount:
                {
                    // The size and count codes share this text; the separate length case below
                    // builds an identical two-line text.
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY, GetObjectType(objectInfos, 1));
                    builder.AppendLine();
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_MAX_NUMBER_OF_SUB_OBJECTS, messageInfoArgs[0], GetObjectType(objectInfos, 1), GetObjectType(objectInfos));
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, builder.ToString());
                    break;
                }
                case UniLockDBResultEnums.InvalidListLength:
                {
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY, GetObjectType(objectInfos, 1));
                    builder.AppendLine();
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_MAX_NUMBER_OF_SUB_OBJECTS, messageInfoArgs[0], GetObjectType(objectInfos, 1), GetObjectType(objectInfos));
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, builder.ToString());
                    break;
                }
                case UniLockDBResultEnums.UnequalIdenticalLists:
                {
                    // Needs three arguments. The first goes through GetInfoArg, which renders a
                    // List<int> as comma-separated values and any other value as an empty string;
                    // the second and third fill the next two placeholders. Example: a first
                    // argument of new List<int> { 2, 5 } appears as "2, 5".
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_INCORRECT_NUMBER, GetObjectType(objectInfos, 3),
                        GetObjectType(objectInfos, 1), GetInfoArg<List<int>>(messageInfoArgs[0], p => string.Join(", ", p)));
                    builder.AppendLine();
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_MIN_MAX_NUMBER_OF_SUB_OBJECTS, messageInfoArgs[1], messageInfoArgs[2], GetObjectType(objectInfos, 3), GetObjectType(objectInfos, 2));
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, builder.ToString());
                    break;
                }
                case UniLockDBResultEnums.UnequalSingleLists:
                {
                    // Here the list argument is optional: without it, the text names the type at
                    // index 2 and the type with name at index 1 instead of listing values.
                    if (messageInfoArgs.Any())
                        builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_INVALID_LIST_SPECIFIED,
                            GetObjectType(objectInfos, 2), GetObjectType(objectInfos, 1),
                            GetInfoArg<List<int>>(messageInfoArgs[0], p => string.Join(", ", p)));
                    else
                        builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_INVALID_LIST,
                            GetObjectType(objectInfos, 2), GetObjectTypeAndName(objectInfos, 1));
                    builder.AppendLine();
                    // The second line is passed to AppendLine together with the type at index 3
                    // and the END_TIME and BEGIN_TIME labels as its arguments.
                    builder.AppendLine(UnilockResources.DATA_MANIPULATION_INFO_GREATER_THAN, GetObjectType(objectInfos, 3), UnilockResources.END_TIME, UnilockResources.BEGIN_TIME);
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, builder.ToString());
                    break;
                }
                case UniLockDBResultEnums.ValidityInterval:
                {
                    // Names the types at indexes 1 and 2. The following line needs two arguments,
                    // which follow the type at index 2 as arguments of the FROM_TO text.
                    builder.AppendFormat(UnilockResources.DATA_MANIPULATION_INFO_INVALID, GetObjectType(objectInfos, 1), GetObjectType(objectInfos, 2));
                    builder.AppendLine();
                    builder.AppendLine(UnilockResources.DATA_MANIPULATION_INFO_FROM_TO, GetObjectType(objectInfos, 2), messageInfoArgs[0], messageInfoArgs[1]);
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, builder.ToString());
                    break;
                }
                case UniLockDBResultEnums.InvalidListCoherence:
                {
                    // Uses the same list rendering as above but without a fallback: a first
                    // argument is required, and one that is not a List<int> renders as an empty
                    // string.
                    info = string.Format(UnilockResources.DATA_MANIPULATION_INFO_INVALID_LIST_SPECIFIED,
                        GetObjectType(objectInfos, 2), GetObjectType(objectInfos, 1),
                        GetInfoArg<List<int>>(messageInfoArgs[0], p => string.Join(", ", p)));
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.InvalidListValues:
                {
                    info = string.Format(UnilockResources.DATA_MANIPULATION_INFO_MISSING_LIST,
                        GetObjectType(objectInfos, 2), GetObjectType(objectInfos, 1),
                        GetInfoArg<List<int>>(messageInfoArgs[0], p => string.Join(", ", p)));
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.NotEmpty:
                {
                    // From here on, several codes pass a fixed resource text through unchanged as
                    // the info.
                    info = UnilockResources.DataManipulationInfoCannotDeleteGroupWithKeys;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.PermissionDenied:
                {
                    info = UnilockResources.Forbidden_MissingRights;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.ObjectIsAdministrator:
                {
                    info = UnilockResources.CanNotDeleteAdministrator;
                    persistenceMessage = GetObjectMessageText(action, result,
                        objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.ObjectIsCurrentOperator:
                {
                    info = UnilockResources.LoggedInOperatorHasBeenDeleted;
                    persistenceMessage = GetObjectMessageText(action, result,
                        objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.OperatorPasswordIncorrect:
                {
                    info = UnilockResources.Login_PWOperatorError;
                    persistenceMessage = GetObjectMessageText(action, result,
                        objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.StaticGroupMembershipViolation:
                {
                    info = UnilockResources.Static_Membership_Violation;
                    persistenceMessage = GetObjectMessageText(action, result,
                        objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.LicenseConstraintViolation:
                {
                    // Needs two arguments plus the type at index 0; the structural variant below
                    // uses the same arguments with a different template.
                    info = string.Format(UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_OBJECTS_WITHOUT_LICENSE, messageInfoArgs[0], messageInfoArgs[1], GetObjectType(objectInfos));
                    persistenceMessage = GetObjectMessageText(action, result,
                        objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.StructuralLicenseConstraintViolation:
                {
                    info = string.Format(UnilockResources.DATA_MANIPULATION_INFO_TOO_MANY_OBJECTS_WITH_LICENSE, messageInfoArgs[0], messageInfoArgs[1], GetObjectType(objectInfos));
                    persistenceMessage = GetObjectMessageText(action, result,
                        objectInfos, info);
                    break;
                }
                case UniLockDBResultEnums.OperatorPasswordIsComplexEnough:
                {
                    info = UnilockResources.DATA_MANIPULATION_INFO_OPERATOR_PASSWORD_REQUIRED;
                    persistenceMessage = GetObjectMessageText(action, result, objectInfos, info);
                    break;
                }
                default:
                    // Any result code without a case yields just the enum member name, with no
                    // object or action text.
                    persistenceMessage = result.ToString();
                    break;
            }

            return persistenceMessage;
        }

        /// <summary>
        /// Creates an Persistence Message Message for the provided data. 
        /// </summary>
        /// <param name="action">An Action Type.</param>
        /// <param name="dbResult">An Database Result.</param>
        /// <param name="objectInfo">An Persistence Object Info.</param>
        /// <param name="messageInfoArgs">Arguments of an Persistence Message Info.</param>
        public static string GetPersistenceMessage(
            PersistenceAction action,
            UniLockDBResult dbResult,
            IPersistenceObjectInfo objectInfo,
            params object[] messageInfoArgs)
        {
            // A preset message on the database result wins over a generated one; the object info
            // and arguments are only used when the preset is null or empty.
            if (!string.IsNullOrEmpty(dbResult.PersistenceMessage))
                return dbResult.PersistenceMessage;

            return GetPersistenceMessage(
                action,
                dbResult.Result,
                objectInfo,
                messageInfoArgs);
        }

        /// <summary>
        /// Creates an Persistence Message Message for the provided data. 
        /// </summary>
        /// <param name="action">An Action Type.</param>
        /// <param name="dbResult">An Database Result.</param>
        /// <param name="objectInfos">A list of names of an Persistence Objects</param>
        /// <param name="messageInfoArgs">Arguments of an Persistence Message Info.</param>
        public static string GetPersistenceMessage(
            PersistenceAction action,
            UniLockDBResult dbResult,
            List<IPersistenceObjectInfo> objectInfos,
            params object[] messageInfoArgs)
        {
            // Same precedence as the single-object overload, for callers that describe several
            // related objects.
            if (!string.IsNullOrEmpty(dbResult.PersistenceMessage))
                return dbResult.PersistenceMessage;

            return GetPersistenceMessage(
                action,
                dbResult.Result,
                objectInfos,
                messageInfoArgs);
        }

        #region Implementation

        /// <summary>
        /// Gives the action wording used inside the format templates. Create has no case here and
        /// therefore maps to the unspecified action text, whereas the two mappings below do handle
        /// it.
        /// </summary>
        private static string GetActionText(PersistenceAction action)
        {
            switch (action)
            {
                case PersistenceAction.Save:
                    return UnilockResources.DATA_MANIPULATION_ACTION_SAVING;

                case PersistenceAction.Load:
                    return UnilockResources.DATA_MANIPULATION_ACTION_LOADING;

                case PersistenceAction.Delete:
                    return UnilockResources.DATA_MANIPULATION_ACTION_DELETING;

                case PersistenceAction.Validate:
                    return UnilockResources.DATA_MANIPULATION_ACTION_VALIDATION;

                case PersistenceAction.Execute:
                    return UnilockResources.DATA_MANIPULATION_ACTION_EXECUTE;

                default:
                    return UnilockResources.DATA_MANIPULATION_ACTION_UNSPECIFIED;
            }
        }

        /// <summary>
        /// Gives the caption wording for each action, used as the first part of a generated
        /// caption; actions without a case get the unspecified caption.
        /// </summary>
        private static string GetActionCaptionText(PersistenceAction action)
        {
            switch (action)
            {
                case PersistenceAction.Save:
                    return UnilockResources.DataManipulationDialogCaptionSaving;

                case PersistenceAction.Load:
                    return UnilockResources.DataManipulationDialogCaptionLoading;

                case PersistenceAction.Delete:
                    return UnilockResources.DataManipulationDialogCaptionDeleting;

                case PersistenceAction.Validate:
                    return UnilockResources.DataManipulationDialogCaptionValidation;

                case PersistenceAction.Execute:
                    return UnilockResources.DataManipulationDialogCaptionExecuting;

                case PersistenceAction.Create:
                    return UnilockResources.DataManipulationDialogCaptionCreating;

                default:
                    return UnilockResources.DataManipulationDialogCaptionUnspecified;
            }
        }

        /// <summary>
        /// Describes one object in three steps. A missing info or empty type gives the unspecified
        /// text, a null or whitespace-only name gives the type-only template, and otherwise the
        /// type and quoted name are combined. Example: type "Door" with name "Main" gives Door
        /// 'Main'; with name "  " it gives the typed template filled with "Door".
        /// </summary>
        private static string GetObjectInfoText(
            UniLockDBResultEnums result, 
            IPersistenceObjectInfo objectInfo)
        {
            if (string.IsNullOrEmpty(objectInfo?.Type))
                return UnilockResources.DATA_MANIPULATION_OBJECT_UNSPECIFIED;

            if (string.IsNullOrEmpty(objectInfo.Name?.Trim()))
                return string.Format(UnilockResources.DATA_MANIPULATION_OBJECT_TYPED, objectInfo.Type);

            // Only the login-name conflict uses the template that also carries the LOGIN_NAME
            // label; every other code uses the quoted-name form.
            if (result == UniLockDBResultEnums.LoginNameIsAlreadyUsed)
                return string.Format(UnilockResources.DATA_MANIPULATION_OBJECT_SPECIFIED,
                                     objectInfo.Type,
                                     UnilockResources.LOGIN_NAME,
                                     objectInfo.Name);
            else
                return objectInfo.Type + " '" + objectInfo.Name + "'";
        }

        private static string GetObjectInfoText(UniLockDBResultEnums result,
            List<IPersistenceObjectInfo> objectInfos,
            uint index = 0)
            => GetObjectInfoText(result, GetObjectInfo(objectInfos, index));

        /// <summary>
        /// Builds the common shape of most messages: the object text at the given index, a space,
        /// the action phrase, then a vertical tab before the info. Example: object text Door
        /// 'Main', a Save action and info X give Door 'Main', a space, the saving phrase, \v and X.
        /// </summary>
        private static string GetObjectMessageText(
            PersistenceAction action,
            UniLockDBResultEnums result,
            List<IPersistenceObjectInfo> objectInfos,
            string info,
            uint index = 0)
        {
            var persistenceMessage = GetObjectInfoText(result, GetObjectInfo(objectInfos, index));

            // The vertical tab character sits between the headline and the info text, so the two
            // parts stay distinguishable in the returned string.
            persistenceMessage += " " + GetMessageActionText(action) + "\v" + info;

            return persistenceMessage;
        }

        /// <summary>
        /// A third mapping of actions, giving the phrase placed after the object text in generated
        /// messages.
        /// </summary>
        private static string GetMessageActionText(PersistenceAction action)
        {
            switch (action)
            {
                case PersistenceAction.Save:
                    return UnilockResources.DataManipulationDialogMessageSaving;

                case PersistenceAction.Load:
                    return UnilockResources.DataManipulationDialogMessageLoading;

                case PersistenceAction.Delete:
                    return UnilockResources.DataManipulationDialogMessageDeleting;

                case PersistenceAction.Validate:
                    return UnilockResources.DataManipulationDialogMessageValidation;

                case PersistenceAction.Execute:
                    return UnilockResources.DataManipulationDialogMessageExecuting;


                case PersistenceAction.Create:
                    return UnilockResources.DataManipulationDialogMessageCreating;

                default:
                    return UnilockResources.DataManipulationDialogMessageUnspecified;
            }
        }

        /// <summary>
        /// Follows the same wording rules as GetObjectInfoText without the login-name branch, and
        /// is used for related objects inside info texts.
        /// </summary>
        private static string GetObjectTypeAndName(
            IPersistenceObjectInfo objectInfo)
        {
            if (string.IsNullOrEmpty(objectInfo?.Type))
                return UnilockResources.DATA_MANIPULATION_OBJECT_UNSPECIFIED;

            if (string.IsNullOrEmpty(objectInfo.Name?.Trim()))
                return string.Format(UnilockResources.DATA_MANIPULATION_OBJECT_TYPED, objectInfo.Type);

            return objectInfo.Type + " '" + objectInfo.Name + "'";
        }

        private static string GetObjectTypeAndName(
            List<IPersistenceObjectInfo> objectInfos,
            uint index = 0) => GetObjectTypeAndName(GetObjectInfo(objectInfos, index));

        /// <summary>
        /// Only the type is printed; a null info or an empty type falls back to the
        /// unspecified-object text.
        /// </summary>
        private static string GetObjectType(
            IPersistenceObjectInfo objectInfo) => !string.IsNullOrEmpty(objectInfo?.Type) ? objectInfo.Type : UnilockResources.DATA_MANIPULATION_OBJECT_UNSPECIFIED;

        private static string GetObjectType(
            List<IPersistenceObjectInfo> objectInfos,
            uint index = 0) => GetObjectType(GetObjectInfo(objectInfos, index));

        /// <summary>
        /// Returns null both when the list itself is null and when the index is past its end, and
        /// the text helpers turn that into the unspecified-object text. Example: with two infos,
        /// index 1 returns the second and index 3 returns null.
        /// </summary>
        private static IPersistenceObjectInfo GetObjectInfo(
            List<IPersistenceObjectInfo> objectInfos,
            uint index = 0)
        {
            // The null-conditional makes the comparison false for a null list. Count and the
            // unsigned index are compared after widening, so the cast to int only happens once the
            // index is known to be below Count.
            if (objectInfos?.Count > index) return objectInfos[(int)index];
            return null;
        }

        /// <summary>
        /// The resource text goes through the DefaultEscapeSequences extension before it is used as
        /// a format template.
        /// </summary>
        private static string DataManipulationMessageProcessingObjectWithInfo() =>
            UnilockResources.DATA_MANIPULATION_MESSAGE_PROCESSING_OBJECT_WITH_INFO.DefaultEscapeSequences();

        /// <summary>
        /// Formats one loosely typed argument after checking its type. Only an argument of type
        /// TArg reaches the builder, so null or any other type gives an empty string instead of an
        /// exception.
        /// </summary>
        private static string GetInfoArg<TArg>(object messageInfoArg, Func<TArg, string> infoBuilder)
        {
            if (messageInfoArg is TArg info)
                return infoBuilder.Invoke(info);
            else
                return string.Empty;
        }
        #endregion Implementation
    }
}
