/*
 * Declares a request handler subclass with no behaviour of its own; its constructors defer
 * entirely to BaseRequestHandler.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    using Common.CommonClassLib.Operators;
    using Common.Types.DataContracts.DAO;

    public class BaseServiceRequestHandler : BaseRequestHandler
    {
        public BaseServiceRequestHandler()
        {

        }

        /// <summary>
        /// Passes both arguments unchanged to the base constructor.
        /// </summary>
        public BaseServiceRequestHandler(DomOperator requestOperator, BuiltInOperatorGroup operatorGroup)
            : base(requestOperator, operatorGroup)
        {

        }
    }
}
