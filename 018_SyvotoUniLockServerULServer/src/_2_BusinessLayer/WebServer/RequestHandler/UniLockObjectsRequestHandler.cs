/*
 * Serves person data from the poller's live objects over the web service. Every request goes
 * through HandleGetRequest, which checks access, runs the matching execution method, and turns any
 * exception into an InternalError result passed to LogError. Persons lists every entry in the
 * poller's person list; Person looks up one entry whose Name equals the given id.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.RequestHandler
{
    using System;
    using System.Linq;
    using Poller.Communication.Engine;
    using Poller.Objects;
    using RequestResults;
    using Objects;

    public class UniLockObjectsRequestHandler : BaseServiceRequestHandler, IUniLockObjectsRequestHandler
    {
        public IPollerEngine Engine { get; set; }

        //Helper
        private IPollerObjects PollerObjectsContainer
        {
            // Null when no Engine is set; both execution methods then find no persons.
            get
            {
                if (Engine != null)
                {
                    return Engine.PollerObjects;
                }
                return null;
            }
        }

        #region Person

        public RequestResult Persons()
        {
            // The empty string only fills the parameter that Persons_exe does not use.
            return HandleGetRequest(Persons_exe, "");
        }

        public RequestResult Person(string id)
        {
            return HandleGetRequest(Person_exe, id);
        }

        #endregion

        #region Helper

        private RequestResult HandleGetRequest(Func<string,RequestResult> processRequest, string param1)
        {
            try
            {
                if (!CheckAccessGranted(out RequestResult accessResult, out m_ActiveUserInfo)) return accessResult;

                return processRequest(param1);
            }
            catch (Exception e)
            {
                return LogError(new UniLockObjectsResult(StatusIDEnum.InternalError, e.Message));
            }
        }

        #endregion

        #region Execution
        
        private RequestResult Persons_exe(string param = "")
        {
            UniLockPersons persons = new UniLockPersons();

            // With no container an empty list is still returned with OK.
            if (PollerObjectsContainer != null )
            {
                foreach (var keyValuePair in PollerObjectsContainer.PersonList)
                {
                    persons.Add(new UniLockPerson(keyValuePair.Value));
                }
            }

            return new UniLockObjectsResult(StatusIDEnum.OK, persons);
        }

      
        private RequestResult Person_exe(string id)
        {
            RequestResult result = null;
            Syvoto.UniLock.Common.Types.LiveDataTypes.Person.LDPerson ldPerson = null;

            if (PollerObjectsContainer != null)
            {
                // The id is compared with each person's Name using exact, case-sensitive string
                // equality, and only the first match is taken.
                ldPerson = PollerObjectsContainer.PersonList.Where(p => p.Value.Name == id).Select(p => p.Value).FirstOrDefault();
            }


            if (ldPerson != null)
            {
                result = new UniLockObjectsResult(StatusIDEnum.OK, new UniLockPerson(ldPerson));
            }
            else
            {
                // A missing person, including when there is no container, answers NotFound with
                // the requested id in the message.
                result = new UniLockObjectsResult(StatusIDEnum.NotFound, $"The person with id '{id}' was not found");
            }

            return result;
        }

        #endregion

    }
}
