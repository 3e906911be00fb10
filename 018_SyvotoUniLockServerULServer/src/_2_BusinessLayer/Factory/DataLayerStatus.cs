/*
 * The two modes the data layer can run in: Maintenance or Operation.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public enum DataLayerStatus
    {
        Maintenance,
        Operation
    }
}
