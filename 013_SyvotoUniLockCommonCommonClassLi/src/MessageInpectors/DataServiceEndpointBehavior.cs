using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Syvoto.UniLock.Common.CommonClassLib.MessageInpectors
{
	/// <summary>
	/// Only the client side does anything: it installs DataServiceClientMessageInspector and
	/// forwards its faults. The binding, dispatch and validation members are empty.
	/// </summary>
	public class DataServiceEndpointBehavior : IEndpointBehavior
	{
		#region Public Properties / Fields

		/// <summary>
		/// Get and set the ExceptionRelay
		/// </summary>
		public Action<FaultException> ExceptionRelay;

		#endregion

		#region IEndpointBehavior Members

		/// <summary>
		/// Method to add binding parameters.
		/// </summary>
		/// <param name="endpoint"></param>
		/// <param name="bindingParameters"></param>
		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{
		}

		/// <summary>
		/// Apply dispatch behavior
		/// </summary>
		/// <param name="endpoint"></param>
		/// <param name="endpointDispatcher"></param>
		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{
		}

		/// <summary>
		/// Apply client behavior
		/// </summary>
		/// <param name="endpoint"></param>
		/// <param name="clientRuntime"></param>
		public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
			AddDataServiceClientMessageInspector(clientRuntime);
		}

		#endregion

		#region Helper methods

		private void AddDataServiceClientMessageInspector(ClientRuntime clientRuntime)
		{
			// Each client runtime gets its own inspector. The inspector reports through
			// OnException, so ExceptionRelay is read when a fault occurs and a handler assigned
			// later still takes effect.
			var inspector = new DataServiceClientMessageInspector();
			inspector.ExceptionRelay += OnException;
			clientRuntime.MessageInspectors.Add(inspector);
		}

		/// <summary>
		/// Validate the endpoint
		/// </summary>
		/// <param name="endpoint"></param>
		public void Validate(ServiceEndpoint endpoint)
		{
		}

		/// <summary>
		/// OnExcpetion
		/// </summary>
		/// <param name="exception"></param>
		private void OnException(FaultException exception)
		{
			// With no relay set, faults are only thrown by the inspector.
			if (ExceptionRelay != null)
			{
				ExceptionRelay(exception);
			}
		}
		#endregion
	}
}
