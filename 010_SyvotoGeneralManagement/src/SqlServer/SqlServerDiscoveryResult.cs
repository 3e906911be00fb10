/*
 * Wraps a discovery outcome code together with an optional exception. Equality and hashing depend
 * only on the code, so two results with different exceptions still compare equal.
 */
using System;

namespace Syvoto.General.Management.SqlServer {
    public class SqlServerDiscoveryResult : IEquatable<SqlServerDiscoveryResult> {

        /// <summary>
        /// Each of these accessors builds a new object on every read, so setting Exception on one
        /// never changes another. Compare results with Equals, because == here compares references.
        /// </summary>
        public static SqlServerDiscoveryResult ErrorSqlServerDiscovery => new SqlServerDiscoveryResult(SqlServerDiscoveryResultEnums.ErrorSqlServerDiscovery);
        public static SqlServerDiscoveryResult ErrorUnauthorizedUser => new SqlServerDiscoveryResult(SqlServerDiscoveryResultEnums.ErrorUnauthorizedUser);
        public static SqlServerDiscoveryResult Error => new SqlServerDiscoveryResult(SqlServerDiscoveryResultEnums.Error);
        public static SqlServerDiscoveryResult OK => new SqlServerDiscoveryResult(SqlServerDiscoveryResultEnums.OK);

        /// <summary>
        /// Copies only Result, so the source's Exception is not carried over.
        /// </summary>
        public SqlServerDiscoveryResult(SqlServerDiscoveryResult result)
            : this(result.Result)
        { }

        private SqlServerDiscoveryResult(SqlServerDiscoveryResultEnums result){
            this.Result = result;
        }

        public SqlServerDiscoveryResultEnums Result { get; private set; }
        public Exception Exception { get; set; }
        public Boolean IsOk => this.Result == SqlServerDiscoveryResultEnums.OK; 

        public Boolean Equals(SqlServerDiscoveryResult other) {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Equals(this.Result, other.Result);
        }
        /// <summary>
        /// An object of any other type becomes null through as, which gives false.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as SqlServerDiscoveryResult);
        public override int GetHashCode() => this.Result.GetHashCode();
    }
}
