using System;

namespace Syvoto.SharedLibrary.Types.Sql
{
    /// <summary>
    /// Base wrapper for one database value. Value starts at default(T_Type), which is null for
    /// classes and zero for numeric structs.
    /// </summary>
    public abstract class SQLType<T_Type>
    {
        /// <summary>
        /// Value.
        /// </summary>
        public T_Type Value { get; private set; } 

        /// <summary>
        /// Constructor.
        /// </summary>
        public SQLType()
        {
            this.Value = default(T_Type);
        }

        /// <summary>
        /// Set value value.
        /// </summary>
        /// <param name="value">Value to set.</param>
        public void SetValue(T_Type value)
        {
            // A DBNull argument leaves Value as it was instead of storing it. This can only match
            // when T_Type can hold DBNull, such as object.
            if(!(value is DBNull))
            {
                this.Value = value;
            }
        }

        /// <summary>
        /// Parse the database row value to its data type counterpart.
        /// </summary>
        /// <param name="value">Database value</param>
        /// <returns>Parsed value.</returns>
        public abstract T_Type ParseValue(object value);

        /// <summary>
        /// Parse the database row value to its data type counterpart.
        /// </summary>
        /// <param name="value">Database value</param>
        /// <returns>Parsed value.</returns>
        public T_Type ParseValue(DBNull value)
        {
            // This overload is picked only when the argument is statically typed DBNull. A DBNull
            // passed as object goes to the abstract overload.
            return default(T_Type);
        }

        /// <summary>
        /// To string.
        /// </summary>
        /// <returns>Value as string.</returns>
        public override string ToString()
        {
            // A null Value prints as NULL.
            return this.Value == null ? "NULL" : this.Value.ToString();
        }
    }

    public class SQLObjectType<T_Type> : SQLType<T_Type> where T_Type : class
    {
        /// <summary>
        /// Lets a plain value be assigned where the wrapper is expected.
        /// </summary>
        public static implicit operator SQLObjectType<T_Type>(T_Type value)
        {
            SQLObjectType<T_Type> sqlValue = new SQLObjectType<T_Type>();
            sqlValue.SetValue(value);

            return sqlValue;
        }

        public static implicit operator T_Type(SQLObjectType<T_Type> value)
        {
            return value.Value;
        }

        public override T_Type ParseValue(object value)
        {
            // Gives null instead of throwing when the value is not a T_Type, including DBNull.
            return value as T_Type;
        }
    }

    public class SQLValueType<T_Type> : SQLType<T_Type> where T_Type : struct
    {
        public static implicit operator SQLValueType<T_Type>(T_Type value)
        {
            SQLValueType<T_Type> sqlValue = new SQLValueType<T_Type>();
            sqlValue.SetValue(value);

            return sqlValue;
        }

        public static implicit operator T_Type(SQLValueType<T_Type> value)
        {
            return value.Value;
        }

        public override T_Type ParseValue(object value)
        {
            // This is an unboxing cast. It throws for DBNull or for a boxed value of another type,
            // e.g. an int read as long.
            return (T_Type)value;
        }
    }
}
