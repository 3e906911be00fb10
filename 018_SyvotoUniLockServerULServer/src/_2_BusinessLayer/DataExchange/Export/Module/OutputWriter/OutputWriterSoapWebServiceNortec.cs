/*
 * Sends user, tag and tag-lock changes to a DatPro2 SOAP service. Write builds a fresh client in
 * m_Proxy, hands this writer to data.Write and closes the client afterwards. WriteData picks a
 * helper by NortecType and Mode. Each helper logs a start entry and calls one service operation
 * with a "username:password" string whose password is decrypted on the spot. It then turns the
 * reply into a write code and a removed-task count through HandleReturnResult. Some helpers fall
 * back on others when the service reports a missing or existing user or tag.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter
{
    #region --- UniLock.NET NameSpace References ---
    //------------------------------------------------------------------------------------
    using Module.DriverSpecificFormat.Nortec;
    using Syvoto.UniLock.Common.Types.DataExchange.Export;
    using Syvoto.UniLock.Common.Types.DataExchange.Export.Receivers;
    using ExportTask;
    using ExportTask.Nortec;
    using datpro2;
    using System;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Common;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.WebService.SOAP;
    using SharedLibrary.Crypto;
	//------------------------------------------------------------------------------------
	#endregion
	public class OutputWriterSoapWebServiceNortec : OutputWriterSoapWebService
    {        
        #region  --- Fields/Variables ---
        /// <summary>
        /// Client created by OpenProxy on each Write and passed to every helper by WriteData; it is
        /// null until the first Write.
        /// </summary>
        private DatPro2ApiSoapClient m_Proxy;
        /// <summary>
        /// Kept as the interface type for the credentials Test needs, while the base receives the
        /// same object cast to ReceiverSoapWebservice.
        /// </summary>
        private readonly IReceiverWebService m_Receiver;
        #endregion

        #region --- Constructor ---
        //---------------------------------------------------------------------------------
        public OutputWriterSoapWebServiceNortec(IReceiverWebService receiver) : 
				base(receiver as ReceiverSoapWebservice)
        {
            m_Receiver = receiver;
            m_Proxy = null;
        }
        //---------------------------------------------------------------------------------
        #endregion
        
        #region --- Implementation of abstract methods ---
        public override void Test()
        {
            // Uses the receiver's own credentials and a lock-tag record in Delete mode with empty
            // ids, so the check runs through UnlockTag against the live service.
            IDriverSpecificFormat data = new DriverSpecificFormatNortec(new ExportTaskNortecLockTag(string.Empty, string.Empty, ExportTaskModeEnum.Delete, true, 0, 0), m_Receiver.Username, m_Receiver.Password, true);
            ReturnTestResult(Write(data, out _));
        }
        public override WriteReturnCodesEnum Write(IDriverSpecificFormat data, out int removedTasks)
        {
            // Open and Close wrap OpenProxy and CloseProxy and report nothing, so the write result
            // comes from data.Write alone.
            Open();
            WriteReturnCodesEnum retVal = data.Write(this, null, out removedTasks);
            Close();
            return retVal;
        }
        public override WriteReturnCodesEnum WriteData(IDriverSpecificFormat data, object parentFolder, out int removedTasks)
        {
            removedTasks = 0;
            DriverSpecificFormatNortec actionData = data as DriverSpecificFormatNortec;
            if (actionData == null)
            {
                return WriteReturnCodesEnum.Error;
            }
            // Any exception below ends in the catch. That covers unsupported type and mode
            // combinations, failed service calls and GetResult on an unknown code. The catch logs
            // the destination and returns Error.
            try
            {
                switch (actionData.NortecType)
                {
                    case NortecTypesEnum.User:
                        switch (actionData.Mode)
                        {
                            // Create and Update share one path, since users are written through
                            // UserNewWithLocationsAndTags in both cases.
                            case ExportTaskModeEnum.Create:
                            case ExportTaskModeEnum.Update:
                                return CreateOrUpdateUser(m_Proxy, actionData, out removedTasks);
                            case ExportTaskModeEnum.Delete:
                                return DeleteUser(m_Proxy, actionData, out removedTasks);
                            default:
                                throw new ArgumentOutOfRangeException($"OutputWriterSoapWebServiceNortec::WriteData  Type = {actionData.NortecType}  Mode = {actionData.Mode}");
                        }
                    case NortecTypesEnum.Tag:
                        switch (actionData.Mode)
                        {
                            case ExportTaskModeEnum.Create:
                                return CreateTag(m_Proxy, actionData, out removedTasks);
                            case ExportTaskModeEnum.Delete:
                                return DeleteTag(m_Proxy, actionData, out removedTasks);
                            // Tags and tag locks cannot be updated; such records end as Error
                            // through the catch.
                            case ExportTaskModeEnum.Update:
                                throw new ArgumentOutOfRangeException($"OutputWriterSoapWebServiceNortec::WriteData  Unable to update Tag. Please call delete and create Tag (Type = {actionData.NortecType}, Mode = {actionData.Mode})");
                            default:
                                throw new ArgumentOutOfRangeException($"OutputWriterSoapWebServiceNortec::WriteData  Type = {actionData.NortecType}  Mode = {actionData.Mode}");
                        }
                    case NortecTypesEnum.LockTag:
                        switch (actionData.Mode)
                        {
                            // For lock tags, Create locks the tag and Delete unlocks it.
                            case ExportTaskModeEnum.Create:
                                return LockTag(m_Proxy, actionData, out removedTasks);
                            case ExportTaskModeEnum.Delete:
                                return UnlockTag(m_Proxy, actionData, out removedTasks);
                            case ExportTaskModeEnum.Update:
                                throw new ArgumentOutOfRangeException($"OutputWriterSoapWebServiceNortec::WriteData  Unable to update LockTag. Please call delete and create LockTag (Type = {actionData.NortecType}, Mode = {actionData.Mode})");
                            default:
                                throw new ArgumentOutOfRangeException($"OutputWriterSoapWebServiceNortec::WriteData  Type = {actionData.NortecType}  Mode = {actionData.Mode}");
                        }
                    default:
                        throw new ArgumentOutOfRangeException($"OutputWriterSoapWebServiceNortec::WriteData  Type = {actionData.NortecType}  Mode = {actionData.Mode}");
                }
            }
            catch
            {
                OnActionInfo("Fejl ved skrivning til " + Receiver.Destination, WriteReturnCodesEnum.Error, actionData.OID );
                return WriteReturnCodesEnum.Error;
            }
        }
        public override object CreateFolder(IDriverSpecificFormat data, object parentFolder)
        {
            return null;
        }
        public override void ItemsWrittenToFolder(IDriverSpecificFormat data, object thisFolder, object parentFolder)
        {
        }
        #endregion

        #region --- Nortec Transfer Implementation ---
        /// <summary>
        /// Opens the proxy
        /// </summary>
        /// <returns>True on success</returns>
        protected override bool OpenProxy()
        {
            bool retVal = true;
            try
            {
                // Built from the binding and endpoint that the base took from the receiver. A
                // failure here only makes the method return false.
                m_Proxy = new DatPro2ApiSoapClient(WsBinding, EndpointAddress);
			}
			catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Closes the proxy
        /// </summary>
        protected override void CloseProxy()
        {
            // Does nothing when no client has been built yet.
            m_Proxy?.Close();
        }

        private void Close()
        {
            CloseProxy();
        }
        private void Open()
        {
            OpenProxy();
        }

        private WriteReturnCodesEnum CreateOrUpdateUser(DatPro2ApiSoapClient proxy, DriverSpecificFormatNortec data, out int writtenTasks)
        {
            string value = string.Empty;

            HandleWriteStart("Opret lejlighed", data.OID);

            // Sends the user with its locations and all its tag ids. If the service answers Exist,
            // the existing user is kept and only the tag is added through CreateTag; any other
            // answer is final.
            ReturnCodesEnum returnCode = proxy.UserNewWithLocationsAndTags(GetAuthenticationCode(data), data.UserId, data.UserText, data.Locations, data.TagIds(), ref value);
            if (returnCode != ReturnCodesEnum.Exist)
			{
				return HandleReturnResult(returnCode, "Opret lejlighed", data.OID, out writtenTasks);
            }
            return CreateTag(proxy, data, out writtenTasks);
        }

        private WriteReturnCodesEnum DeleteUser(DatPro2ApiSoapClient proxy, DriverSpecificFormatNortec data, out int writtenTasks)
        {
            HandleWriteStart("Slet lejlighed", data.OID);
            ReturnCodesEnum returnCode = proxy.UserDelete(GetAuthenticationCode(data), data.UserId);
            return HandleReturnResult(returnCode, "Slet lejlighed", data.OID, out writtenTasks);
        }

        private WriteReturnCodesEnum CreateTag(DatPro2ApiSoapClient proxy, DriverSpecificFormatNortec data, out int writtenTasks)
        {
            HandleWriteStart("Opret nøgle", data.OID);
			ReturnCodesEnum returnCode = proxy.UserTagNew(GetAuthenticationCode(data), data.UserId, data.TagId);
			// If the user is missing, CreateOrUpdateUser creates the user with its locations and
			// tags instead. CreateTag and CreateOrUpdateUser call each other, on UserNotFound and
			// on Exist respectively.
			if (returnCode != ReturnCodesEnum.UserNotFound)
			{
				return HandleReturnResult(returnCode, "Opret nøgle", data.OID, out writtenTasks);
			}
			return CreateOrUpdateUser(proxy, data, out writtenTasks);
        }

        private WriteReturnCodesEnum DeleteTag(DatPro2ApiSoapClient proxy, DriverSpecificFormatNortec data, out int writtenTasks)
        {
            HandleWriteStart("Slet nøgle", data.OID);
            ReturnCodesEnum returnCode = proxy.UserTagDelete(GetAuthenticationCode(data), data.UserId, data.TagId);
			return HandleReturnResult(returnCode, "Slet nøgle", data.OID, out writtenTasks);
		}

        private WriteReturnCodesEnum LockTag(DatPro2ApiSoapClient proxy, DriverSpecificFormatNortec data, out int writtenTasks)
        {
            HandleWriteStart("Bloker nøgle", data.OID);
            ReturnCodesEnum returnCode = proxy.UserTagLock(GetAuthenticationCode(data), data.UserId, data.TagId);
			// A missing tag or user is first created through CreateTag, and then the lock is tried
			// once more. Only the second lock answer is reported, because HandleReturnResult
			// overwrites CreateTag's count.
			if (returnCode == ReturnCodesEnum.TagNotFound || returnCode == ReturnCodesEnum.UserNotFound)
			{
				CreateTag(proxy, data, out writtenTasks);
				returnCode = proxy.UserTagLock(GetAuthenticationCode(data), data.UserId, data.TagId);
			}
			return HandleReturnResult(returnCode, "Bloker nøgle", data.OID, out writtenTasks);
		}

        private WriteReturnCodesEnum UnlockTag(DatPro2ApiSoapClient proxy, DriverSpecificFormatNortec data, out int writtenTasks)
        {
            HandleWriteStart("Tillad nøgle", data.OID);
            ReturnCodesEnum returnCode = proxy.UserTagUnlock(GetAuthenticationCode(data), data.UserId, data.TagId);
			// On TagNotFound the tag is created instead, and CreateTag's answer becomes the
			// result; the unlock is not retried.
			if (returnCode != ReturnCodesEnum.TagNotFound)
			{
				return HandleReturnResult(returnCode, $"Tillad nøgle", data.OID, out writtenTasks);
			}
			return CreateTag(proxy, data, out writtenTasks);
		}

        private string GetAuthenticationCode(DriverSpecificFormatNortec data)
        {
            // Decrypts the stored password with ULEncryption on every call, so user "u" yields
            // "u:" followed by the plain password.
            return $"{data.Username}:{ULEncryption.DecryptWithUniLockKey(data.Password, true)}";
        }

		private WriteReturnCodesEnum GetResult(ReturnCodesEnum returnCode)
		{
			// OKButSomeLocationsIsNotFound maps to DoesNotExist, not Success. Any code not listed
			// throws ExternalException, which reaches WriteData's catch.
			switch (returnCode)
			{
				case ReturnCodesEnum.OK:
				case ReturnCodesEnum.OKUpdated:
					return WriteReturnCodesEnum.Success;
				case ReturnCodesEnum.Exist:
					return WriteReturnCodesEnum.AlreadyExist;
				case ReturnCodesEnum.UserNotFound:
				case ReturnCodesEnum.TagNotFound:
				case ReturnCodesEnum.LocationNotFound:
				case ReturnCodesEnum.OKButSomeLocationsIsNotFound:
					return WriteReturnCodesEnum.DoesNotExist;
				case ReturnCodesEnum.Denied:
					return WriteReturnCodesEnum.NoAccess;
				case ReturnCodesEnum.Error:
					return WriteReturnCodesEnum.Error;
				default:
					throw new ExternalException($"ExportOutputFormatPersonNortec::GetResult: Unknown Return code ({returnCode}) ");
			}
		}
		private void HandleWriteStart(string callerName, long oid)
		{
			// Logs an ActionStarted entry for the record's OID before the service call, so a call
			// that throws still leaves a start entry.
			OnActionInfo($"{callerName} startet", WriteReturnCodesEnum.ActionStarted, oid);
		}
		private WriteReturnCodesEnum HandleReturnResult(ReturnCodesEnum returnCode, string callerName, long oid, out int removedTasks)
		{
			// GetResult runs outside the try, so its exception propagates unchanged. The try only
			// wraps WriteSuccess, whose ExternalException is rethrown with the caller name in
			// front.
			WriteReturnCodesEnum retVal = GetResult(returnCode);
			removedTasks = 0;
			try
			{
				// A record counts as one removed task only when WriteReturnCodes.WriteSuccess
				// accepts the mapped code.
				if (WriteReturnCodes.WriteSuccess(retVal))
				{
					removedTasks = 1;
				}
			}
			catch (ExternalException exp)
			{
				removedTasks = 0;
				throw new ExternalException(callerName + ": " + exp.Message);
			}

			// The log entry shows the service's own code with the action name, for example "OK
			// (Slet nøgle)". The caller receives the mapped code.
			OnActionInfo($"{returnCode} ({callerName})", retVal, oid);

			return retVal;
		}
        #endregion
    }
}
