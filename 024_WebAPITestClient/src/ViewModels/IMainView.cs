/*
 * Declares what a main view shares: a Newtonsoft JsonSerializer, the login credentials and a Web
 * API connection.
 */
namespace WebAPITestClient.ViewModels
{
    using DataProviders;
    using Models;
    using Newtonsoft.Json;

    public interface IMainView
    {
        JsonSerializer JsonSerializer { get; set; }
        Credentials Credentials { get; set; }
        IWebAPIConnection WebAPIConnection { get; set; }

    }
}
