using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.MessageInpectors
{
	/// <summary>
	/// Client inspector that turns fault replies into a FaultException, typed where the detail is
	/// known. It reports the exception through ExceptionRelay and then throws it.
	/// </summary>
	public class DataServiceClientMessageInspector : IClientMessageInspector
	{
		#region Public Properties / Fields

		/// <summary>
		/// Get and set the ExceptionRelay
		/// </summary>
		public Action<FaultException> ExceptionRelay;

		#endregion

		#region IClientMessageInspector Members

		public void AfterReceiveReply(ref Message reply, object correlationState)
		{
			HandleFaults(reply);
		}

		/// <summary>
		/// No correlation state is needed, so the request is left untouched.
		/// </summary>
		public object BeforeSendRequest(ref Message request, IClientChannel channel)
		{
			return null;
		}

		#endregion

		#region Helper methods

		private void HandleFaults(Message reply)
		{
			if (reply.IsFault)
			{
				FaultException exception;
				try
				{
					// Create a copy of the original reply to allow default processing 
					// to occur.
					MessageBuffer buffer = reply.CreateBufferedCopy(Int32.MaxValue);
					Message copy = buffer.CreateMessage();

					// Create the fault message from the reply.
					MessageFault fault = MessageFault.CreateFault(copy, Int32.MaxValue);

					wcfFaultBase faultDetail = null;

					if (fault.HasDetail)
					{
						var detailReaderName = fault.GetReaderAtDetailContents().Name;
						// Only wcfFaultTooManyWorkstations is mapped to a typed detail. Any other
						// detail gives an untyped FaultException.
						switch (detailReaderName)
						{
							case "wcfFaultTooManyWorkstations":
								faultDetail = fault.GetDetail<wcfFaultTooManyWorkstations>();
								break;
						}
					}

					if (faultDetail != null)
					{
						exception = new FaultException<wcfFaultBase>(faultDetail, fault.Reason, fault.Code);
					}
					else
					{
						exception = new FaultException(fault.Reason, fault.Code);
					}
				}
				catch
				{
					// Any failure while parsing the fault falls back to a plain FaultException
					// with no reason or code.
					exception = new FaultException();
				}

				//
				// Hook part two - used so the UI can react to typed exceptions
				//
				if (ExceptionRelay != null)
				{
					ExceptionRelay(exception);
				}

				// Throwing here makes the pending client call fail with this exception.
				throw exception;
			}
		}

		#endregion
	}

}
