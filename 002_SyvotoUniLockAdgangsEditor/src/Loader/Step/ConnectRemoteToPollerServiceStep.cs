/*
 * Creates the shared poller service client for a given client identity as one loader step, and
 * turns the outcome into a step state plus messages for the user. ExecuteStep drives
 * ConnectRemoteToPollerService, where a TooManyStations result from CreateClient goes through
 * HandleFailedStep and a three-part license message. The three authentication-related exceptions
 * go through OnFailedUserAutorization, which records the exception and a logon failure message
 * before the exception is rethrown. GetFailedMessage supplies the lost-poller text.
 */
using System;
using System.Security.Authentication;
using System.ServiceModel.Security;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;

using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class ConnectRemoteToPollerServiceStep : AELoadStepWithData<ULClientConfiguration>
    {
        /// <summary>
        /// Identity handed to ULServiceClient.CreateClient; the private parameterless constructor
        /// leaves it null.
        /// </summary>
        ClientIdentity m_ClientIdentity;

        public ConnectRemoteToPollerServiceStep(ClientIdentity clientIdentity)
        {
            m_ClientIdentity = clientIdentity;
        }

        ConnectRemoteToPollerServiceStep() { }


        protected override void Describe()
        {
            Name = "Forbind remote til Pollerservice";
            Description = "Undersøger om PollerService kører";
        }

        protected override void PrepareStep()
        {
            State = AELoadStepState.Initialized;
        }

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            // Each catch sets State to Failed and stores the exception before rethrowing, so
            // rs.State is not written on those paths.
            try
            {
                State = ConnectRemoteToPollerService();
            }
            catch (InvalidCredentialException e)
            {
                State = OnFailedUserAutorization(e);
                throw;
            }
            catch (SecurityNegotiationException e)
            {
                State = OnFailedUserAutorization(e);
                throw;
            }
            catch (AuthenticationException e)
            {
                State = OnFailedUserAutorization(e);
                throw;
            }

            rs.State = State;
        }

        private AELoadStepState ConnectRemoteToPollerService()
        {
            AELoadStepState state = AELoadStepState.Success;

            ServiceClientCreateResult clientResult = ULServiceClient.CreateClient(m_ClientIdentity);
            // Only TooManyStations is treated as a failure; every other create result counts as
            // success and signals OK.
            if (clientResult == ServiceClientCreateResult.TooManyStations)
            {
                state = HandleFailedStep();

                MessageToUser.Add(new UMsgRow(new UMsgStr(UnilockResources.LicenseMessageWorkstations_PartA)));
                // The middle part needs the allowed extra workstation count, so it is added only
                // when the stored fault is a wcfFaultTooManyWorkstations; otherwise the user gets
                // parts A and C alone.
                if (ULServiceClient.UniqueInstance.CreateResultFault is wcfFaultTooManyWorkstations)
                {
                    var wcf = (wcfFaultTooManyWorkstations)ULServiceClient.UniqueInstance.CreateResultFault;
                    // Shown in red; e.g. a fault with AllowedExtraWorkstationCount 2 supplies 2 as
                    // the format argument of PartB.
                    MessageToUser.Add(new UMsgRow(new UMsgStr(string.Format(UnilockResources.LicenseMessageWorkstations_PartB, wcf.AllowedExtraWorkstationCount), null, null, System.Drawing.Color.Red)));
                }
                MessageToUser.Add(new UMsgRow(new UMsgStr(UnilockResources.LicenseMessageWorkstations_PartC)));
            }
            else
            {
                SignalUpdate(UnilockResources.OK);
            }

            return state;
        }

        private AELoadStepState OnFailedUserAutorization(Exception ex)
        {
            // Returns Failed for every exception type, after tracing it with the step name and
            // keeping it in ExceptionToUser next to the logon failure message.
            AELoadStepState state = AELoadStepState.Failed;

            SignalUpdate(UnilockResources.ERROR);
            SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo("Task: '{0}', Exception: {1}", Name, ex.ToString()));

            MessageToUser.Add(new UMsgRow(new UMsgStr(AdgangsEditorResources.Global_PollerServiceLogonFailure)));

            ExceptionToUser = ex;

            return state;
        }

        protected override UMsgRow GetFailedMessage()
        {
            return new UMsgRow(new UMsgStr(AdgangsEditorResources.Global_AppExitLostPoller));
        }
    }
}
