using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    ///     IDataManipulationHandlerInternal interface.
    /// </summary>
    internal interface IDataManipulationHandlerInternal : IDataManipulationHandler
    {
        /// <summary>
        /// Gets the OperatorActionInternal manipulator.
        /// </summary>
        /// <value>
        /// The object that allows the manipulation of OperatorAction objects.
        /// </value>
        IOperatorActionManipulatorInternal OperatorActionInternal { get; }

        /// <summary>
        /// Gets the gateway connector internal manipulator.
        /// </summary>
        /// <value>
        /// The gateway connector internal manipulator.
        /// </value>
        IGatewayConnectorManipulatorInternal GatewayConnectorInternal { get; }

        /// <summary>
        /// Gets the locality connection internal manipulator.
        /// </summary>
        ILocalityConnectionManipulatorInternal LocalityConnectionInternal { get; }

    }
}
