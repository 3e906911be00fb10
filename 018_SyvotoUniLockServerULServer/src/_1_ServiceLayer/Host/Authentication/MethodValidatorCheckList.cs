/*
 * Flags a call for the poller-state check only when its lowercased method name appears in the list
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host.Authentication
{
    public class MethodValidatorCheckList : IMethodValidator
    {
        private readonly List<string> m_CheckList;

        public MethodValidatorCheckList(List<string> checkList)
        {
            m_CheckList = checkList;
        }

        public bool ValidateMethod(string method)
        {
            // Return true if method IS in checklist
            return IsMethodInChecklist(method);
        }

        private bool IsMethodInChecklist(string calledMethod)
        {
            // Only the incoming name is lowercased, so list entries must already be lowercase to
            // match.
            return m_CheckList.Contains(calledMethod.ToLower());
        }
    }
}
