/*
 * A class-level attribute that stores the ExpressionBindingType passed to it and has no other
 * behaviour.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ExpressionRuleAttribute : Attribute
    {
        public ExpressionBindingType ExpressionBinding { get; protected set; }

        public ExpressionRuleAttribute(ExpressionBindingType binding)
        {
            this.ExpressionBinding  = binding;
        }
    }
}
