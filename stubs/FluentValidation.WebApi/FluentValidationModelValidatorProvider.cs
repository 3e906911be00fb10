// Stand-in for FluentValidation.WebApi: a Web API model validator provider that, for a model whose type
// names a validator ([Validator]), runs that validator and reports each failure on the model state under
// the failing property's name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Metadata;
using System.Web.Http.Validation;
using FluentValidation.Attributes;

namespace FluentValidation.WebApi
{
    public class FluentValidationModelValidatorProvider : ModelValidatorProvider
    {
        public FluentValidationModelValidatorProvider(IValidatorFactory validatorFactory = null)
        {
            ValidatorFactory = validatorFactory ?? new AttributedValidatorFactory();
        }

        public IValidatorFactory ValidatorFactory { get; set; }

        public static void Configure(HttpConfiguration configuration, Action<FluentValidationModelValidatorProvider> configurationExpression = null)
        {
            var provider = new FluentValidationModelValidatorProvider();
            configurationExpression?.Invoke(provider);
            configuration.Services.Add(typeof(ModelValidatorProvider), provider);
        }

        public override IEnumerable<ModelValidator> GetValidators(ModelMetadata metadata, IEnumerable<ModelValidatorProvider> validatorProviders)
        {
            if (metadata.ModelType == null || metadata.ContainerType != null && metadata.PropertyName != null)
                yield break;
            IValidator validator = ValidatorFactory.GetValidator(metadata.ModelType);
            if (validator != null)
                yield return new FluentValidationModelValidator(validatorProviders, validator);
        }

        private class FluentValidationModelValidator : ModelValidator
        {
            private readonly IValidator m_Validator;

            public FluentValidationModelValidator(IEnumerable<ModelValidatorProvider> validatorProviders, IValidator validator) : base(validatorProviders)
            {
                m_Validator = validator;
            }

            public override bool IsRequired => false;

            public override IEnumerable<ModelValidationResult> Validate(ModelMetadata metadata, object container)
            {
                if (metadata.Model == null)
                    return Enumerable.Empty<ModelValidationResult>();
                var result = m_Validator.Validate(new ValidationContext<object>(metadata.Model));
                return result.Errors.Select(error => new ModelValidationResult { MemberName = error.PropertyName, Message = error.ErrorMessage }).ToList();
            }
        }
    }
}
