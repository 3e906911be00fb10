/*
 * Declares the contract for a REST-style client that works on resources addressed by a path and an
 * id: listing, fetching, creating, updating, deleting and running commands. It also covers
 * querying logs and alarms and clearing alarms. Every call returns an IAPIResponse asynchronously,
 * and Progress carries status text.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebAPITestClient.Models;

namespace WebAPITestClient.DataProviders
{
    public interface IWebAPIConnection
    {
        event Action<string> Progress;
        Task<IAPIResponse> CreateResource(string path, string resource);

        Task<IAPIResponse> DeleteResource(string path, string id);

        Task<IAPIResponse> ExecuteCommand(string path, string id, string command);

        Task<IAPIResponse> ExecuteCommand(string path, string id, string command, IEnumerable<KeyValuePair<string, string>> query);

        Task<IAPIResponse> GetFullResource(string path, string id);

        /// <summary>
        /// When omitted, amount defaults to 10000 and includeFullObjects to false.
        /// </summary>
        Task<IAPIResponse> GetResourceList(string path, long amount = 10000, bool includeFullObjects = false);

        Task<IAPIResponse> UpdateResource(string path, string id, string resource, bool requiresPutMethod);

        Task<IAPIResponse> GetLogs(IEnumerable<KeyValuePair<string, string>> filter);

        Task<IAPIResponse> ClearAlarms(IEnumerable<long> ids);

        Task<IAPIResponse> GetAlarms();
    }
}
