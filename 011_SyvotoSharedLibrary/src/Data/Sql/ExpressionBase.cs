/*
 * Common base for WHERE-clause fragments. It holds a column Name, a Required flag that picks AND
 * or OR as the leading connective, and a per-instance map from a value's hash code to that value's
 * SQL-side type. Derived classes fill the map through RegisterValue in their RegisterValues
 * override and read it back through GetBasicType while rendering. SetRequirement writes the
 * connective ahead of the fragment.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Text;
    using Syvoto.SharedLibrary.TypeExtensions;

    public abstract class ExpressionBase
    {
        #region [ data members ]
        
        /// <summary>
        /// Keyed by the value's GetHashCode, so a lookup finds the entry only when given a value
        /// with the same hash as the registered one. Each instance has its own map.
        /// </summary>
        protected Dictionary<Int32, BasicValueTypes> m_underlyingType;

        #endregion

        #region [ methods ]

        public abstract void RegisterValues();

        public abstract string GetParameterizedWhereClause(List<SqlParameter> sqlParameters, bool appendRequirement);

        #endregion

        #region [ properties ]

        public string Name { get; set; }

        public Boolean Required { get; set; }


        #endregion

        #region [ constructor ]

        protected ExpressionBase()
        {
            m_underlyingType = new Dictionary<int, BasicValueTypes>();
            this.Name = String.Empty;
        }

        #endregion

        #region [ methods ]

        /// <summary>
        /// Entry point used by derived RegisterValues overrides; it only forwards to ResolveType.
        /// </summary>
        protected void RegisterValue(object value)
        {
            ResolveType(value);
        }

        /// <summary>
        /// Throws KeyNotFoundException when no value with this hash was registered on this
        /// instance.
        /// </summary>
        public BasicValueTypes GetBasicType(Int32 hash)
        {
            return m_underlyingType[hash];
        }

        protected void ResolveType(object val)
        {
            // A null val throws NullReferenceException here, before any type check.
            var valHashVal = val.GetHashCode();
            Type realType = val.GetType();
            // Matching uses the lower-cased full type name, for example "system.int32" for Int32.
            String realString = realType.FullName.ToLower();

            Boolean throwNotSupported = false;

            // Value types are mapped through the switch. Example: a UInt16 becomes SmallInt, while
            // a Guid reaches default and leads to NotSupportedException.
            if (realType.IsValueType )
            {
                // map .net to sql server types
                switch (realString)
                {
                    case "system.datetime":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.DateTime);
                        break;
                    case "system.boolean":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.Bit);
                        break;
                    case "system.byte":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.TinyInt);
                        break;
                    case "system.int32":
                    case "system.uint32":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.Int);
                        break;
                    case "system.int64":
                    case "system.uint64":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.BigInt);
                        break;
                    case "system.int16":
                    case "system.uint16":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.SmallInt);
                        break;
                    case "system.string":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.String);
                        break;
                    case "system.char":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.Char );
                        break;
                    case "system.char[]":
                        m_underlyingType.SetValue(valHashVal, BasicValueTypes.String);
                        break;

                    default:
                        throwNotSupported = true;
                        break;
                }

            }
            else if (val is string)
                m_underlyingType.SetValue(valHashVal, BasicValueTypes.String);
            else throwNotSupported = true;

            // The exception is raised after the mapping so its message can name the unsupported
            // type.
            if (throwNotSupported)
                throw new NotSupportedException(String.Format("The given type is not supported {0}", realString));
        }

        /// <summary>
        /// With appendRequirement false nothing is written. Otherwise a padded " AND " or " OR " is
        /// appended according to Required.
        /// </summary>
        protected void SetRequirement(ref StringBuilder sbExpression, bool appendRequirement)
        {
            if (!appendRequirement)
                return;
           
            sbExpression.AppendFormat(" {0} ", appendRequirement ? Required ? " AND " : " OR " : String.Empty);
        }

        #endregion
    }
}
