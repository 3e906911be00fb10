/*
 * Marks a property as a filter source, carrying a column name, a comparison operator and whether
 * the condition leads with AND (required) or OR. The two constructors differ in how the column is
 * given: explicitly with ReflectColumnName false, or left null with ReflectColumnName set true.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ExpressionAttribute : Attribute
    {
        #region [ members ]

        public string ColumnName { get; protected set; }

        public SqlOperator Operator { get; protected set; }

        public Boolean Required { get; protected set; }

        public Boolean ReflectColumnName { get; protected set; }

        #endregion

        #region [ constructors ]

        public ExpressionAttribute(string columnName, SqlOperator operatorType, Boolean required)
        {
            this.ColumnName = columnName;
            this.Operator = operatorType;
            this.Required = required;
            this.ReflectColumnName = false;
        }

        public ExpressionAttribute(SqlOperator operatorType, Boolean required)
        {
            this.ColumnName = null ;
            this.Operator = operatorType;
            this.Required = required;
            this.ReflectColumnName = true; ;
        }

        #endregion
    }
}
