// Stand-in for FluentValidation.Attributes: [Validator(typeof(X))] names the validator of a model class,
// and AttributedValidatorFactory makes that validator for a model type.
using System;
using System.Reflection;

namespace FluentValidation.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Parameter)]
    public class ValidatorAttribute : Attribute
    {
        public ValidatorAttribute(Type validatorType)
        {
            ValidatorType = validatorType;
        }

        public Type ValidatorType { get; }
    }

    public class AttributedValidatorFactory : IValidatorFactory
    {
        public IValidator<T> GetValidator<T>()
        {
            return (IValidator<T>)GetValidator(typeof(T));
        }

        public IValidator GetValidator(Type type)
        {
            var attribute = type?.GetCustomAttribute<ValidatorAttribute>(true);
            return attribute?.ValidatorType == null ? null : (IValidator)Activator.CreateInstance(attribute.ValidatorType);
        }
    }
}
