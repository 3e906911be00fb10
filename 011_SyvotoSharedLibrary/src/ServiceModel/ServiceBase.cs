using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Syvoto.SharedLibrary.ServiceModel
{
    /// <summary>
    /// Common implementation of the WCF service.
    /// </summary>
    public abstract class ServiceBase
    {
        //------------------------------------------------------------------------
        // Methods

        /// <summary>
        /// Returns contract as callback intreface.
        /// </summary>
        /// <returns>Callback interface instance.</returns>
        public T_CallbackContext CurrentClientCallbackContract<T_CallbackContext>()
        {
            // Only valid while a service call is being handled. Outside one,
            // OperationContext.Current is null and this throws.
            return OperationContext.Current.GetCallbackChannel<T_CallbackContext>();
        }
    }
}
