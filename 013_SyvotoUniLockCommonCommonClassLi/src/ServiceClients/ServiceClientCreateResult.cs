/*
 * Result of creating a service client. TooManyStations is an alias of TooManyWorkstations.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients
{
    public enum ServiceClientCreateResult
	    : int
    {
		 OK
		,TooManyWorkstations
		,TooManyStations = TooManyWorkstations
    }
}
