using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Common.Types.LogFile
{
    // Token will be constructed either locally where an uncompleted token is constructed and receive a valid token through message
    // or a token will only change from invalid to valid by receiving a valid token through messages
    // hence a default constructor and an id constructor

    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class LogFileToken : IComparable, IEquatable<LogFileToken>
    {
        public LogFileToken()
            : this(DateTime.MinValue)
        { }

        /// <summary>
        /// Create a new LogFileToken as a copy of the passed in token
        /// </summary>
        /// <param name="token">The token to copy</param>
        public LogFileToken(LogFileToken token)
            : this(token.Id)
        {}

        /// <summary>
        /// Create a new LogFileToken with the passed in id
        /// </summary>
        /// <param name="id">The unique LogFileId to create</param>
        protected LogFileToken(DateTime id)
        {
            Id = id;
        }

        /// <summary>
        /// Create a new LogFileId trying to parse from the passed in string
        /// </summary>
        /// <param name="id">The unique LogFileId to parse</param>
        protected LogFileToken(string id)
        {
            LogFileToken token;
            // If parsing fails Id keeps its default DateTime.MinValue, so the token reports itself
            // as not Valid.
            if (LogFileToken.TryParse(id, out token))
            {
                Id = token.Id;
            }
        }

        /// <summary>
        /// Get the Id normally of type DateTime
        /// </summary>
        [DataMember]
        public DateTime Id { get; private set; }


        /// <summary>
        /// Returns true if a valid id have been assigned
        /// </summary>
        public bool Valid
        {
            get
            {
                // DateTime.MinValue is the "no id yet" marker, so a real MinValue time also counts
                // as invalid.
                return (!this.Id.Equals(DateTime.MinValue));
            }
        }

        public LogFileToken Get
        {
            get
            {
                // Returns a new instance on every call, so callers never share this token.
                return new LogFileToken(this);
            }
        }

        #region IComparable Members

        /// <summary>
        /// An ordered <see cref="LogFileToken"/> comparer
        /// Makes it possible to sort a list of <see cref="LogFileToken"/>.
        /// </summary>
        /// <param name="obj">The object to compare to</param>
        /// <returns>less than zero if this is less than the argument, zero if this is equal to the argument, and greater than zero if this is greater than the argument</returns>
        /// <exception cref="ArgumentException">Thrown when object is not of type LogFileId</exception>
        public int CompareTo(object obj)
        {
            // A null argument fails this test and throws, rather than sorting first.
            if (obj is LogFileToken)
            {
                LogFileToken other = obj as LogFileToken;
                return Id.CompareTo(other.Id);
            }
            throw new ArgumentException("object is not a LogFileId");
        }
        #endregion


        /// <summary>
        /// Test LogFileIds for equalitiy
        /// </summary>
        /// <param name="other">the token to compare to this</param>
        /// <returns>True og false</returns>
        public bool Equals(LogFileToken other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }
            // DateTime equality compares ticks only, so equal times with different Kind are equal.
            // This matches GetHashCode, which also uses only Id.
            return Id == other.Id;
        }

        /// <summary>
        /// Overrides Object.Equals using the Equatable&lt;LogFileToken&gt; implementation
        /// </summary>
        /// <param name="obj">the object to compare to this</param>
        /// <returns>True og false</returns>
        public override bool Equals(Object obj)
        {
            return Equals(obj as LogFileToken);
        }

        /// <summary>
        /// Calculate a hashcode of this LogFileToken
        /// </summary>
        /// <returns>An int value to be used as hashkey</returns>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        /// <summary>
        /// Convert to a string
        /// </summary>
        /// <returns>A a string</returns>
        public override string ToString()
        {
            return FormatUtils.FormatTime_YMDHMS(this.Id);
        }


        /// <summary>
        /// Parse a string and convert is to a token
        /// </summary>
        /// <param name="id">the string containing the id</param>
        /// <param name="token">the new token</param>
        /// <returns>true if the string could be parsed</returns>
        protected static bool TryParse(string id, out LogFileToken token)
        {
            token = null;
            string logFileId = id; // "2010-02-01__10_47_40_921.log"; -- new
                                   // "2010-05-26 10:25:15" -- old
            try
            {
                Match dateMatch = Regex.Match(logFileId, @"^(\d{4}-(0[1-9]|1[0-2])-(0[1-9]|[1-2]\d|3[0-1]))");
                DateTime dt;
                if (dateMatch.Success)
                {
                    // Replace removes every occurrence of the date text and all dashes. The
                    // leading "_" is added so the hour pattern, anchored at the start, expects an
                    // underscore before two digits.
                    logFileId = "_" + logFileId.Replace(dateMatch.Value, string.Empty).Replace("-", string.Empty).TrimStart('_');
                    Match hourMatch = Regex.Match(logFileId, @"^(_([0-1]\d|2[0-3]))");
                    if (hourMatch.Success)
                    {
                        logFileId = "_" + logFileId.Remove(hourMatch.Index, hourMatch.Length);
                        // Unanchored, so this takes the first "_" plus two digits 00-59 anywhere
                        // in the remaining text.
                        Match minMatch = Regex.Match(logFileId, @"(_[0-5]\d)");
                        if (minMatch.Success)
                        {
                            // The matched minute text is removed once and "_" is prefixed
                            // again before the second search picks the seconds.
                            logFileId = "_" + logFileId.Remove(minMatch.Index, minMatch.Length);
                            Match secMatch = Regex.Match(logFileId, @"(_[0-5]\d)");
                            if (secMatch.Success)
                            {
                                // Builds "yyyy-MM-dd hh:mm:ss" from the four matches. Milliseconds
                                // and any other trailing text are never carried into the token.
                                if (DateTime.TryParse(dateMatch.Value + " " + hourMatch.Value.Replace("_", string.Empty)
                                                        + ":" + minMatch.Value.Replace("_", string.Empty)
                                                        + ":" + secMatch.Value.Replace("_", string.Empty), out dt))
                                {
                                    token = new LogFileToken(dt);
                                    return true;
                                }
                            }
                        }
                    }
                }
                // Fallback when the pattern chain fails at any step: the whole original text goes
                // to DateTime.TryParse, so the result follows the current culture's date rules.
                if (DateTime.TryParse(id, out dt))
                {
                    token = new LogFileToken(dt);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A null id makes Regex.Match throw, so it ends here and returns false with token
                // left null.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
            return false;
        }
    }
}
