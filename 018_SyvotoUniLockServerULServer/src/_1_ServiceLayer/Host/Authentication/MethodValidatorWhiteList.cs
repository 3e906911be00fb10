/*
 * Works the other way round from the check list: every method is flagged for ServiceAutenticator's
 * poller-state check unless its name, compared case-insensitively, is on the whitelist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Host.Authentication
{
    public class MethodValidatorWhiteList : IMethodValidator
    {
        private readonly List<string> m_WhiteListedMethods;
        /// <summary>
        /// Entries are lowercased into a new list, so mixed-case names like "GetLogFileIds" still
        /// match the lowercased incoming name.
        /// </summary>
        public MethodValidatorWhiteList(List<string> whiteListedMethods)
        {
            m_WhiteListedMethods = new List<string>();

            foreach (var method in whiteListedMethods)
            {
                m_WhiteListedMethods.Add(method.ToLower());
            }
        }
        public bool ValidateMethod(string method)
        {
            //Return true if method is NOT WhiteListed
            return !IsMethodWhiteListed(method);
        }

        private bool IsMethodWhiteListed(string calledMethod)
        {
            return m_WhiteListedMethods.Contains(calledMethod.ToLower());
        }
    }
}
