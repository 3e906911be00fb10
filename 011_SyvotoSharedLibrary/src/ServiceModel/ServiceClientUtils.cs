/*
 * Adjusts WCF client settings after construction: one method raises the data-contract serializer's
 * object-graph limit on every operation of a channel factory's contract, the other sets the
 * operation timeout on a client's inner channel.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Syvoto.SharedLibrary.ServiceModel
{
    public class ServiceClientUtils<TChannel> where TChannel : class
    {
        /// <summary>
        /// Increases the size of the object graph.
        /// </summary>
        /// <param name="ClientFactory">The client factory.</param>
        /// <param name="NewGraphSize">New size of the graph.</param>
        public static void IncreaseObjectGraphSize(
            ref ChannelFactory ClientFactory,
            int NewGraphSize)
        {
            foreach (OperationDescription operation in (ClientFactory).Endpoint.Contract.Operations)
            {
                // Operations without a DataContractSerializerOperationBehavior give null here and
                // are left unchanged.
                DataContractSerializerOperationBehavior dataContractBehavior = operation.Behaviors[typeof(DataContractSerializerOperationBehavior)] as DataContractSerializerOperationBehavior;

                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = NewGraphSize;
                }
            }
        }

        public static void IncreaseOperationTimeout(ClientBase<TChannel> Channel, TimeSpan Timeout)
        {
            // A null client gives no channel, so the call does nothing; reading InnerChannel
            // creates the client's channel if it does not exist yet.
            IContextChannel contextChannel = Channel != null ? Channel.InnerChannel : null;

            if (contextChannel != null)
            {
                contextChannel.OperationTimeout = Timeout;
            }
        }
    }
}
