/*
 * Holds the outcome of a database operation as a serializable value: an enum code plus an optional
 * caption, message, wrapped exception and failure severity. The static properties each build a
 * fresh instance for one outcome code, and callers can compare a result against them or against a
 * raw enum code with == and !=. Equality and hashing look only at Result, so a result that carries
 * a caption or exception still equals the bare static of the same code. GetKnownTypes is named by
 * the KnownType attribute, so the data contract serializer learns the exception and SQL error
 * types listed there along with the class itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Diagnostics;
using System.Runtime.Serialization;
using System.Data.SqlClient;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.General.Management;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Marked both Serializable and DataContract, so it can go through the binary formatter and the
    /// data contract serializer; only the DataMember properties take part in the data contract
    /// form.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    [KnownType("GetKnownTypes")]
    public class UniLockDBResult : IEquatable<UniLockDBResult>
    {
        #region Static properties

        /// <summary>
        /// Returns an instance of DBResult with the value of UniLockDBResultEnums.None.
        /// </summary>
        public static UniLockDBResult None
        {
            // Each read of a static property like this calls the constructor again, so a caller
            // that sets UException or FailSeverity on the returned object changes only its own
            // copy, never later reads of None.
            get { return new UniLockDBResult(UniLockDBResultEnums.None); }
        }

        /// <summary>
        /// Returns an instance of DBResult with the value of UniLockDBResultEnums.NotSupported.
        /// </summary>
        public static UniLockDBResult NotSupported
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.NotSupported); }
        }

        /// <summary>
        /// Returns an instance of DBResult with the value of UniLockDBResultEnums.NotAllowed.
        /// </summary>
        public static UniLockDBResult NotAllowed
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.NotAllowed); }
        }

        /// <summary>
        /// IsOk is true only for instances carrying this code.
        /// </summary>
        public static UniLockDBResult OK
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.OK); }
        }

        public static UniLockDBResult Error
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.Error); }
        }
        public static UniLockDBResult ValidationErrorKeyData
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.ValidationErrorKeyData); }
        }
        public static UniLockDBResult DatabaseNotFound
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.DatabaseNotFound); }
        }
        public static UniLockDBResult TableNotFound
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TableNotFound); }
        }
        public static UniLockDBResult OidOverflow
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.OidOverflow); }
        }
        public static UniLockDBResult NameEmpty
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.NameEmpty); }
        }


        public static UniLockDBResult NotUnique
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.NotUnique); }
        }

        public static UniLockDBResult PINCodeNotUnique
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.PINCodeNotUnique); }
        }

        public static UniLockDBResult LoginNameNotUnique
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.LoginNameNotUnique); }
        }

        public static UniLockDBResult LoginNameEmpty
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.LoginNameEmpty); }
        }

        public static UniLockDBResult LIDNotUnique
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.LIDNotUnique); }
        }

        public static UniLockDBResult GuidNotUnique
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.GuidNotUnique); }
        }
        public static UniLockDBResult KeyCodeNotUnique
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.KeyCodeNotUnique); }
        }

        /// <summary>
        /// IsOkOrEmptyResult accepts this code as success alongside OK, for queries where returning
        /// no rows is not a failure.
        /// </summary>
        public static UniLockDBResult EmptyResultSet
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.EmptyResultSet); }
        }

        public static UniLockDBResult ObjectInUse
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.ObjectInUse); }
        }

        public static UniLockDBResult TransactionAborted
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TransactionAborted); }
        }

        public static UniLockDBResult TooManyContinuousLocalities
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.TooManyContinuousLocalities);
            }
        }

        public static UniLockDBResult TooManyDASGroups
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.TooManyDASGroups);
            }
        }

        public static UniLockDBResult TooManyGroupMembershipChanges
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.TooManyGroupMembershipChanges);
            }
        }

        public static UniLockDBResult UserAborted
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.UserAborted);
            }
        }
        public static UniLockDBResult NotFound
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.NotFound);
            }
        }

        public static UniLockDBResult CreateExistingObject
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.CreateExistingObject); }
        }

        /// <summary>
        /// The property name and the enum member it maps to are spelled differently; callers use
        /// ToManyKeysInUse, while Result holds UniLockDBResultEnums.TooManyKeysInUse.
        /// </summary>
        public static UniLockDBResult ToManyKeysInUse
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyKeysInUse); }
        }

        public static UniLockDBResult NullObject
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.NullObject); }
        }

        public static UniLockDBResult PINCodeInvalid
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.PINCodeInvalid); }
        }

        public static UniLockDBResult IllegalTypeConversion
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.IllegalTypeConversion); }
        }

        public static UniLockDBResult HostAddressNotUnique
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.HostAddressNotUnique); }
        }

        public static UniLockDBResult TooManyKeysForControlPoint
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyKeysForControlPoint); }
        }

        public static UniLockDBResult ValidationErrorAccessCode
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.ValidationErrorAccessCode); }
        }

        public static UniLockDBResult TooManyWebServiceImportChannels
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.TooManyWebServiceImportChannels);
            }
        }

        public static UniLockDBResult PartialContent
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.PartialContent);
            }
        }

        public static UniLockDBResult ServiceUnavailable
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.ServiceUnavailable);
            }
        }

        /// <summary>
        /// General DB error, used in order to simplify
        /// error handling
        /// </summary>
        public static UniLockDBResult ValidationError
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.ValidationError);
            }
        }

        public static UniLockDBResult TooManyGroupAccessRightValidityPeriods
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyGroupAccessRightValidityPeriods); }
        }

        public static UniLockDBResult TooManyPersonValidityPeriods
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyPersonValidityPeriods); }
        }

        public static UniLockDBResult TooManyTimetablePeriods
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyTimetablePeriods); }
        }

        public static UniLockDBResult TooManySecurityTimetableLevels
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManySecurityTimetableLevels); }
        }

        public static UniLockDBResult TooManyTimetableExceptions
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyTimetableExceptions); }
        }

        public static UniLockDBResult TimetableExceptionPeriodNumberInvalid
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TimetableExceptionPeriodNumberInvalid); }
        }

        public static UniLockDBResult PeriodLimitInvalid
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.PeriodLimitInvalid); }
        }

        public static UniLockDBResult TimetableExceptionPriorityIllegal
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TimetableExceptionPriorityIllegal); }
        }

        public static UniLockDBResult TimetableExceptionMissingSharedException
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TimetableExceptionMissingSharedException); }
        }

        public static UniLockDBResult TimetableExceptionFunctionInvalid
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TimetableExceptionFunctionInvalid); }
        }

        public static UniLockDBResult Forbidden
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.Forbidden); }
        }

        public static UniLockDBResult CanNotDeleteAdministrator
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.CanNotDeleteAdministrator); }
        }

        public static UniLockDBResult IncorrectLogin
        {
            get
            {
                return new UniLockDBResult(UniLockDBResultEnums.IncorrectLogin);
            }
        }

        public static UniLockDBResult StaticMembership
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.StaticMembership); }
        }

        public static UniLockDBResult TooManyObjectsWithoutLicense
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyObjectsWithoutLicense); }
        }
        public static UniLockDBResult TooManyObjectsWithLicense
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.TooManyObjectsWithLicense); }
        }

        public static UniLockDBResult OperatorPasswordRequired
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.OperatorPasswordRequired); }
        }

        public static UniLockDBResult DataIsDeleted
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.DataIsDeleted); }
        }

        public static UniLockDBResult Unexpected
        {
            get { return new UniLockDBResult(UniLockDBResultEnums.Unexpected); }
        }
        #endregion

        /// <summary>
        /// Set only by the constructors, so the code cannot change after construction; Equals and
        /// GetHashCode depend on it staying fixed.
        /// </summary>
        [DataMember]
        public UniLockDBResultEnums Result
        {
            get;
            private set;
        }

        /// <summary>
        /// Small descriptive name probably also always a error message.
        /// </summary>
        [DataMember]
        public string PersistenceCaption
        {
            get;
            private set;
        }

        /// <summary>
        /// Full error description.
        /// </summary>
        [DataMember]
        public string PersistenceMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// Public setter, so any holder of the instance can attach or replace the exception; the
        /// write-only Exception property is a second way to set it.
        /// </summary>
        [DataMember]
        public UException UException
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults to Error in the protected constructor and stays independent of Result, so a
        /// fresh OK instance reports Error severity and SeverityIsErrorOrWorse returns true for it.
        /// </summary>
        [DataMember]
        public FunctionFailSeverity FailSeverity
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only: it passes the assigned exception through UException.Get and stores whatever
        /// that returns, so callers read the stored value back through UException.
        /// </summary>
        public Exception Exception
        {
            set { this.UException = UException.Get(value); }
        }

        #region Properties and methods

        /// <summary>
        /// True whenever an exception has been attached, whatever the Result code; an OK result
        /// with an exception set still reports true here.
        /// </summary>
        public bool IsException
        {
            get { return UException != null; }
        }

        public bool IsOk
        {
            get { return Result == UniLockDBResultEnums.OK; }
        }

        /// <summary>
        /// Use this where an empty query result counts as success; IsOk alone would reject
        /// EmptyResultSet.
        /// </summary>
        public bool IsOkOrEmptyResult
        {
            get
            {
                return Result == UniLockDBResultEnums.OK ||
                    Result == UniLockDBResultEnums.EmptyResultSet;
            }
        }

        /// <summary>
        /// Looks only at FailSeverity, not at Result, so its answer follows whatever severity was
        /// set or defaulted.
        /// </summary>
        public bool SeverityIsErrorOrWorse
        {
            get
            {
                return FailSeverity == FunctionFailSeverity.Error
                    || FailSeverity == FunctionFailSeverity.Critical;
            }
        }

        #endregion      

        #region Constructors

        /// <summary>
        /// Chains to the protected constructor first, which resets UException and sets severity to
        /// Error, then overwrites the severity with the argument; leaving the argument out keeps
        /// Error.
        /// </summary>
        public UniLockDBResult(UniLockDBResultEnums result, string persistenceCaption, string persistenceMessage, FunctionFailSeverity failSeverity = FunctionFailSeverity.Error) 
            : this(result)
        {
            PersistenceCaption = persistenceCaption;
            PersistenceMessage = persistenceMessage;
            FailSeverity = failSeverity;
        }

        /// <summary>
        /// Protected, so outside code gets bare results only through the static properties or the
        /// four-argument constructor; it clears UException and sets the default severity.
        /// </summary>
        protected UniLockDBResult(UniLockDBResultEnums result)
        {
            this.Result = result;
            UException = null;
            FailSeverity = FunctionFailSeverity.Error;
        }

        #endregion

        #region Equals

        /// <summary>
        /// Null-safe: two nulls are equal through ReferenceEquals, a null first argument with a
        /// non-null second gives false, and otherwise the instance Equals decides, which also
        /// returns false for a null second argument.
        /// </summary>
        public static bool Equals(UniLockDBResult dbr1, UniLockDBResult dbr2)
        {
            return ReferenceEquals(dbr1, dbr2) || (!ReferenceEquals(dbr1, null) && dbr1.Equals(dbr2));
        }

        /// <summary>
        /// A null result never equals any enum code, so comparing a null reference with
        /// UniLockDBResultEnums.OK gives false instead of throwing.
        /// </summary>
        public static bool Equals(UniLockDBResult dbr, UniLockDBResultEnums result)
        {
            return (!ReferenceEquals(dbr, null) && dbr.Equals(result));
        }

        /// <summary>
        /// Delegates to the static Equals, which checks for null with ReferenceEquals; a == null
        /// check there would call this operator again and recurse without end.
        /// </summary>
        public static bool operator ==(UniLockDBResult dbr1, UniLockDBResult dbr2)
        {
            return Equals(dbr1, dbr2);
        }

        public static bool operator !=(UniLockDBResult dbr1, UniLockDBResult dbr2)
        {
            return !Equals(dbr1, dbr2);
        }

        /// <summary>
        /// Lets callers write result == UniLockDBResultEnums.NotFound without creating a
        /// UniLockDBResult for the right side.
        /// </summary>
        public static bool operator ==(UniLockDBResult dbr, UniLockDBResultEnums result)
        {
            return Equals(dbr, result);
        }

        public static bool operator !=(UniLockDBResult dbr, UniLockDBResultEnums result)
        {
            return !Equals(dbr, result);
        }

        /// <summary>
        /// The enum-on-the-left form routes to the same static Equals, so the operand order does
        /// not change the answer.
        /// </summary>
        public static bool operator ==(UniLockDBResultEnums result, UniLockDBResult dbr)
        {
            return Equals(dbr, result);
        }

        public static bool operator !=(UniLockDBResultEnums result, UniLockDBResult dbr)
        {
            return !Equals(dbr, result);
        }

        #endregion

        #region Serialization methods

        /// <summary>
        /// This will return all the possible derived exception types and object types.
        /// </summary>
        /// <returns></returns>
        public static Type[] GetKnownTypes()
        {
            // These four types are what the KnownType attribute exposes to the serializer; a new
            // type that can end up in a data member needs adding here as well.
            List<Type> knownTypes = new List<Type>() 
            { 
                typeof(UniLockDBResult),
                typeof(UException),
                typeof(SqlErrorCollection),
                typeof(SqlError)
            };

            return knownTypes.ToArray();
        }

        #endregion

        #region ToString/Equals

        /// <summary>
        /// Builds a one-line summary; for example Result NotFound with caption "Key" and an empty
        /// message gives "Result: NotFound Caption: Key ", and an attached exception is appended
        /// after a tab as "Exception: ...".
        /// </summary>
        public override string ToString()
        {
            StringBuilder message = new StringBuilder();

            message.Append(string.Format("Result: {0} ", Result));
            // Empty or null caption and message are skipped, so a bare static result prints only
            // its Result part.
            if (!string.IsNullOrEmpty(PersistenceCaption))
            {
                message.Append("Caption: " + PersistenceCaption + " ");
            }
            if (!string.IsNullOrEmpty(PersistenceMessage))
            {
                message.Append("Message: " + PersistenceMessage + " ");
            }
            if (UException != null)
            {
                message.Append("\t");
                message.Append(string.Format("Exception: {0}", UException));
            }

            return (message.ToString());
        }

        /// <summary>
        /// An argument that is not a UniLockDBResult becomes null through the as cast, and the
        /// typed Equals then returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as UniLockDBResult);
        }

        /// <summary>
        /// Implements IEquatable, so generic collections compare by Result without boxing through
        /// the object overload.
        /// </summary>
        public bool Equals(UniLockDBResult other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Compares only the Result code; caption, message, severity and exception are ignored,
            // so new UniLockDBResult(NotFound, "a", "b") equals UniLockDBResult.NotFound.
            return Equals(other.Result);
        }

        public bool Equals(UniLockDBResultEnums result)
        {
            return Result == result;
        }

        #endregion

        #region GetHashCode

        /// <summary>
        /// Hashes the same single field that Equals compares, so equal results always produce equal
        /// hash codes and instances behave consistently as dictionary keys or in hash sets.
        /// </summary>
        public override int GetHashCode()
        {
            return Result.GetHashCode();
        }

        #endregion
    }
}
