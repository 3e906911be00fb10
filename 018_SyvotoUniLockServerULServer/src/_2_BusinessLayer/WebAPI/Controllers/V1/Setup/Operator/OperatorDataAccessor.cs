/*
 * Creates, reads, updates and deletes operators for the WebAPI layer, converting between
 * OperatorDto and DomOperator through the mapper and persisting through the operator manipulator.
 * Create and Update first store the operator, then load its language setting and save it again
 * only when the mapped language differs. A failed database call is parsed into the result and ends
 * the method early. Validation exceptions become error codes through ParseValidationException. The
 * inherited Client and OwinRequest supply the session info passed to every write.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.OperatorDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.Setup.Operator
{
	/// <summary>
	/// Provides methods for manipulating the <see cref="OperatorDto"/> Object with the help of a routed controller.
	/// Handles convertion from Dom-to-Dto and ensures that proper sequence for making the Dto-to-Dom convertion. 
	/// </summary>
	/// <seealso cref="Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Controllers.V1.DataControllerBase&lt;Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.OperatorDto&gt;" />
	public class OperatorDataAccessor : DataControllerBase<OperatorDto>
    {
        #region Constructors
        public OperatorDataAccessor(IULObjectManipulator ulObjectManipulator, IDataAccessUtilityClass utility
            , IOperatorDtoMapper mapper, ILanguageSetupManipulator languageSetupManipulator, IOperatorManipulator operatorManipulator, IOperatorGroupManipulator operatorGroupManipulator, IDomObjectManipulator domObjectManipulator) :
            base(ulObjectManipulator, utility, WebAPIUniLockObjectType.Operator, domObjectManipulator)
        {
            LanguageSetupManipulator = languageSetupManipulator;
            OperatorManipulator = operatorManipulator;
            OperatorGroupManipulator = operatorGroupManipulator;
            Mapper = mapper;
        }
        #endregion

        #region Properties
        public ILanguageSetupManipulator LanguageSetupManipulator { get; }

        public IOperatorManipulator OperatorManipulator { get; }
		public IOperatorGroupManipulator OperatorGroupManipulator { get; set; }

		public IOperatorDtoMapper Mapper { get; set; }
		#endregion

		/// <summary>
		/// Resolves the public GUID to the internal numeric id before deleting. A GUID that
		/// resolves to nothing yields a NotFound error.
		/// </summary>
		public override IDataAccessorResult Delete(Guid id)
        {
            DataAccessorResult dataAccessorResult = new DataAccessorResult();

            try
            {
                var objectId = Utility.GetObjectIdentifier(id, WebAPIType);
                // A missing identifier collapses to 0, which the check below treats as not found.
                long oid = objectId?.Oid ?? 0;

                // Built-in UniLock operators take their id from UniLockOperator and override
                // whatever the identifier lookup returned.
                if (UniLockOperator.IsUniLockOperator(id))
                {
                    oid = UniLockOperator.GetUniLockOperator(id).OID;
                }


                if (oid == 0)
                {
                    dataAccessorResult.Errors.Add(new ErrorItem(ErrorCodes.NotFound, id));
                    return dataAccessorResult;
                }


                UniLockDBResult dbResult = OperatorManipulator.DeleteInternal(oid, Utility.GetSessionInfo(Client, OwinRequest));

                // A RecordNotFound outcome is not parsed into the result, so the caller gets an
                // empty result just as for a successful delete.
                if (dbResult.Result != UniLockDBResultEnums.RecordNotFound)
                {
                    dataAccessorResult.ParseDbResult(dbResult);
                }
            }
            catch (OperatorValidationException validationException)
            {
                dataAccessorResult.ErrorItem = ParseValidationException(validationException);
            }

            return dataAccessorResult;
        }

        /// <summary>
        /// The id out value stays Guid.Empty unless the operator save and any language load or save
        /// all succeed.
        /// </summary>
        public override IDataAccessorResult Create(OperatorDto resourceDto, out Guid id)
        {
            IDataAccessorResult dataAccessorResult = new DataAccessorResult();
            id = Guid.Empty;

            try
            {
                var domOperator = new DomOperator();

				// Name is checked before Username, so a request missing both reports only the Name
				// error.
				if (String.IsNullOrWhiteSpace(resourceDto.Name))
				{
					dataAccessorResult.ErrorItem = new ErrorItem(ErrorCodes.RequiredValueNull, "[Name] should not be null", "Name");
					return dataAccessorResult;
				}
				if (String.IsNullOrWhiteSpace(resourceDto.Username))
				{
					dataAccessorResult.ErrorItem = new ErrorItem(ErrorCodes.RequiredValueNull, "[Username] should not be null", "Username");
					return dataAccessorResult;
				}
				//// defaults
				domOperator.Password = string.Empty;

				// The third argument is true here and false in Update; it is the only difference
				// between the two mapping calls.
				domOperator = Mapper.MapToDomain(resourceDto, domOperator, true);

				//// Setting Stateless values to calling operator what makes the 
				//// dom environment more stable towards the DAL layer.
				domOperator.ProgramCreator = 1;
				// Records the OID of the calling client's operator as the creator.
				domOperator.OperatorCreator = Client.Operator.OID;

                UniLockDBResult dbResult = OperatorManipulator.SaveInternal(out long oid, domOperator, Utility.GetSessionInfo(Client, OwinRequest));
                if (!dbResult.IsOk)
                {
                    dataAccessorResult.ParseDbResult(dbResult);
                    return dataAccessorResult;
                }
                domOperator.OID = oid;

                // The language setting is keyed by the OID the save just assigned. It is loaded so
                // the requested language can be compared against it.
                dbResult = LanguageSetupManipulator.Load(oid, out DomLanguage temporaryLanguage);
                if (!dbResult.IsOk)
                {
                    dataAccessorResult.ParseDbResult(dbResult);
                    return dataAccessorResult;
                }

                DomLanguage dbLanguage = Mapper.MapToDomLanguage(resourceDto, temporaryLanguage, oid);

                // For example, a loaded tag of "en-US" and a mapped tag of "de-DE" cause a save.
                // An identical tag and operator id skip the write entirely.
                if (dbLanguage.IetfLanguageTag != temporaryLanguage.IetfLanguageTag
                    || dbLanguage.OperatorId != temporaryLanguage.OperatorId)
                {
                    dbResult = LanguageSetupManipulator.Save(dbLanguage, Utility.GetSessionInfo(Client, OwinRequest));
                    if (!dbResult.IsOk)
                        dataAccessorResult.ParseDbResult(dbResult);
                }

                // dbResult here is the language load or save result. A failed language save
                // therefore leaves id empty even though the operator row was already written.
                id = dbResult.IsOk ? domOperator.Guid : Guid.Empty;
            }
            catch (OperatorValidationException validationException)
            {
                dataAccessorResult.ErrorItem = ParseValidationException(validationException);
            }

            return dataAccessorResult;
        }

        /// <summary>
        /// Loads the operator by GUID (the operator group output is not used) and then its language
        /// setting, and maps both into RootDto. A failure of either load returns only the parsed
        /// database error.
        /// </summary>
        public override IDataAccessorResult GetById(Guid id)
        {
            IDataAccessorResult dataAccessorResult = new DataAccessorResult();

            UniLockDBResult dbResult = OperatorManipulator.Load(out DomOperator operatorDom, out DomOperatorGroup domOperatorGroup, id);

            if (!dbResult.IsOk)
            {
                dataAccessorResult.ParseDbResult(dbResult);
                return dataAccessorResult;
            }

            dbResult = LanguageSetupManipulator.Load(operatorDom.OID, out DomLanguage domLanguage);

            if (!dbResult.IsOk)
            {
                dataAccessorResult.ParseDbResult(dbResult);
                return dataAccessorResult;
            }

            if (dbResult.IsOk)
            {
                dataAccessorResult.RootDto = Mapper.MapToDto(operatorDom, domLanguage);
            }
            else if (!dbResult.IsOk)
                dataAccessorResult.ParseDbResult(dbResult);

            return dataAccessorResult;
        }

        /// <summary>
        /// Loads the stored operator, maps the request onto it with the mapper's flag false, and
        /// saves it. It then applies the same language comparison as Create. This method catches
        /// any ULValidationException, while Create catches only OperatorValidationException.
        /// </summary>
        public override IDataAccessorResult Update(OperatorDto resourceDto, Guid id)
        {
            IDataAccessorResult dataAccessorResult = new DataAccessorResult();
            try
            {

                UniLockDBResult dbResult = OperatorManipulator.Load(out DomOperator operatorDom, out DomOperatorGroup domOperatorGroup, id);

                if (!dbResult.IsOk)
                {
                    dataAccessorResult.ParseDbResult(dbResult);
                    return dataAccessorResult;
                }

                DomOperator operatorDomAlt = Mapper.MapToDomain(resourceDto, operatorDom, false);

                dbResult = OperatorManipulator.SaveInternal(out long oid, operatorDomAlt, Utility.GetSessionInfo(Client, OwinRequest));
                if (!dbResult.IsOk)
                {
                    dataAccessorResult.ParseDbResult(dbResult);
                    return dataAccessorResult;
                }

                // Looks up the language with the OID from the load, while the mapping below uses
                // the OID returned by the save.
                dbResult = LanguageSetupManipulator.Load(operatorDom.OID, out DomLanguage domLanguage);

                if (!dbResult.IsOk)
                {
                    dataAccessorResult.ParseDbResult(dbResult);
                    return dataAccessorResult;
                }

                DomLanguage dbLanguage = Mapper.MapToDomLanguage(resourceDto, domLanguage, oid);

                if (dbLanguage.IetfLanguageTag != domLanguage.IetfLanguageTag
                    || dbLanguage.OperatorId != domLanguage.OperatorId)
                {
                    dbResult = LanguageSetupManipulator.Save(dbLanguage, Utility.GetSessionInfo(Client, OwinRequest));
                    if (!dbResult.IsOk)
                        dataAccessorResult.ParseDbResult(dbResult);
                }

            }
            catch (ULValidationException validationException)
            {
                dataAccessorResult.ErrorItem = ParseValidationException(validationException);
            }
            return dataAccessorResult;
        }

        /// <summary>
        /// Translates a validation exception into a response error item. For example, EditAdmin
        /// maps to MissingRights, ReadOnlyField maps to ReadOnlyViolation, and MissingField maps to
        /// InvalidArgument.
        /// </summary>
        private ErrorItem ParseValidationException(ULValidationException ex)
        {
            switch (ex)
            {
                case OperatorValidationException validationException:
                    switch (validationException.ErrorType)
                    {
                        case OperatorValidationError.ReadOnlyField:
                        case OperatorValidationError.EditBuiltInOperator:
                        case OperatorValidationError.AssignBuiltInOperatorGroup:
                            return new ErrorItem(ErrorCodes.ReadOnlyViolation, validationException.Message);
                        case OperatorValidationError.EditAdmin:
                            return new ErrorItem(ErrorCodes.MissingRights, validationException.Message);
                        case OperatorValidationError.EditOwnRights:
                            return new ErrorItem(ErrorCodes.ReadOnlyViolation, validationException.Message);
                        case OperatorValidationError.InvalidOperatorType:
                        case OperatorValidationError.MissingField:
                            return new ErrorItem(ErrorCodes.InvalidArgument, validationException.Message);
                        case OperatorValidationError.AssignInvalidOperatorRights:
                        case OperatorValidationError.OperatorDeleted:
                            return new ErrorItem(ErrorCodes.MissingRights, validationException.Message);
                    }
                    // An OperatorValidationError not listed above breaks out here and falls
                    // through to the MissingRights default.
                    break;
                case InsufficientOperatorRights rightsException:
                    return new ErrorItem(ErrorCodes.MissingRights, rightsException.Message);
            }

            // Any other ULValidationException type also ends up as MissingRights, carrying the
            // exception's message.
            return new ErrorItem(ErrorCodes.MissingRights, ex.Message);
        }
    }
}
