/*
 * Declares a validator for root DTOs that adds no rules of its own, so checking depends wholly on
 * what WebAPIValidator supplies.
 */
using FluentValidation.Results;
using FluentValidation.Validators;
using Microsoft.AspNet.SignalR;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.SecurityLevelTimeTableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
	public class SummaryDtoValidator : WebAPIValidator<IRootDto>
	{
		/// <summary>
		/// The constructor registers no RuleFor calls, so any IRootDto rule has to be added here.
		/// </summary>
		public SummaryDtoValidator()
		{
		}
	}
}
