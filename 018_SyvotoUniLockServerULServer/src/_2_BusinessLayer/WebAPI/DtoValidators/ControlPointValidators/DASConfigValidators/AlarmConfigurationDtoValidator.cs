/*
 * Validates an alarm configuration body with FluentValidation rules that the constructor registers
 * once per instance. The feedback flag gets a BoolParse rule directly. Input and Output each get
 * their own rule group, added by a helper method inside a When block, so those rules run only when
 * that sub-object is present. DelayedUnlock uses a per-rule When instead, to the same effect.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators
{
    /// <summary>
    /// Contains the validation rules of <see cref="AlarmConfigurationDto"/>.
    /// </summary>
    internal class AlarmConfigurationDtoValidator : WebAPIValidator<IAlarmConfigurationDto>
    {
        /// <summary>
        /// Instantiates a new <see cref="AlarmConfigurationDtoValidator"/> object 
        /// </summary>
        public AlarmConfigurationDtoValidator()
        {
            // AlarmFeedback
            RuleFor(x => x.AlarmFeedbackEnabled).BoolParse();

            // Input
            When(x => x.Input != null, () => ValidateInput());

            // Output
            When(x => x.Output != null, () => ValidateOutput());
            
            // DelayedUnlock
            RuleFor(x => x.DelayedUnlock.Enabled)
                .BoolParse()
                .When(x => x.DelayedUnlock != null);
        }

        /// <summary>
        /// Called only from inside the constructor's When block, so every rule it adds inherits the
        /// non-null Input condition; calling it elsewhere would evaluate x.Input members on a null
        /// Input.
        /// </summary>
        private void ValidateInput()
        {
            RuleFor(x => x.Input.Enabled).BoolParse();

            // Bounds are inclusive, so 2 and 8 pass while 1 or 9 fails with ValueOutOfRange.
            RuleFor(x => x.Input.Number)
                .InclusiveBetween(2, 8)
                .WithErrorCode(ErrorCodes.ValueOutOfRange);
        }

        /// <summary>
        /// Same pattern as ValidateInput, guarded by the non-null Output condition from the
        /// constructor.
        /// </summary>
        private void ValidateOutput()
        {
            RuleFor(x => x.Output.Enabled).BoolParse();

            RuleFor(x => x.Output.Number)
                .InclusiveBetween(2, 8)
                .WithErrorCode(ErrorCodes.ValueOutOfRange);
        }
    }
}
