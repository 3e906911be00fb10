/*
 * Holds a serializable list of log entry elements guarded by a lock taken on the list object
 * itself. AddElement removes any element with the same integer TypeValue before adding, so it
 * keeps at most one element per value. Each element kind has a typed TryGetElement method and a
 * Remove wrapper; each one turns its enum into the int that is compared with
 * ElementType.TypeValue. Elements hands out copies, so callers never iterate the live list.
 * Init_exe creates the list and is called from both the default constructor and the Init override.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class ElementListContainer : SerializableObject
    {
        /// <summary>
        /// Serialized as a whole and also used as the lock object. It must be non-null before any
        /// locking member runs, because lock on null throws ArgumentNullException.
        /// </summary>
        [DataMember]
        private List<ILogEntryElement> m_ElementList;

        public ElementListContainer()
            : base()
        {
            Init_exe();
        }

        /// <summary>
        /// Copies from a snapshot taken under the other container's lock. The new list holds the
        /// same element objects, so the elements are shared, not cloned.
        /// </summary>
        public ElementListContainer(ElementListContainer other)
        {
            m_ElementList = new List<ILogEntryElement>(other.Elements);
        }

        /// <summary>
        /// Returns a new list on each read, so adding to or removing from it leaves the container
        /// unchanged; the elements inside are the same objects.
        /// </summary>
        public List<ILogEntryElement> Elements
        {
            get
            {
                lock (m_ElementList)
                {
                    return new List<ILogEntryElement>(m_ElementList);
                }
            }
        }

        public void AddElement(ILogEntryElement logElement)
        {
            // Both steps run under one lock, so no other thread sees the old element removed
            // before the new one is added. RemoveElement takes the same lock again, which lock
            // allows on the same thread.
            lock (m_ElementList)
            {
                // Matching uses the integer alone, so an element of another kind whose enum has
                // the same number is replaced too. Example: if the list holds an element of type
                // 5, adding another of type 5 leaves only the new one.
                RemoveElement(logElement.ElementType.TypeValue);
                m_ElementList.Add(logElement);
            }
        }

        /// <summary>
        /// Trys to find OID type item in the list of Logelement object.
        /// </summary>
        /// <param name="elementTypeValue"></param>
        /// <param name="foundElement"></param>
        /// <returns></returns>
        public bool TryGetElementOid(ElementOidValues elementTypeValue, out Int64 foundElement)
        {
            bool result = false;
            foundElement = 0;
            lock (m_ElementList)
            {
                // Stops at the first match in list order. On a miss, foundElement stays 0 and the
                // result is false.
                foreach (var logElement in m_ElementList)
                {
                    if (logElement.ElementType.TypeValue.Equals((int)elementTypeValue))
                    {
                        // This is a direct cast: if the matching element is not a
                        // LogEntryElementOid, an InvalidCastException leaves the method.
                        LogEntryElementOid logElemOy = (LogEntryElementOid)logElement;

                        if (logElemOy != null)
                        {
                            foundElement = logElemOy.Value;
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Trys to find Number type item in the list of Logelement object.
        /// </summary>
        /// <param name="elementTypeValue"></param>
        /// <param name="foundElement"></param>
        /// <returns></returns>
        public bool TryGetElementNumber(ElementNumberValues elementTypeValue, out Int64 foundElement)
        {
            bool result = false;
            foundElement = 0;
            lock (m_ElementList)
            {
                foreach (var logElement in m_ElementList)
                {
                    // Same first-match search as TryGetElementOid. A miss gives false and 0; a
                    // match of another element class throws InvalidCastException at the cast.
                    if (logElement.ElementType.TypeValue.Equals((int)elementTypeValue))
                    {
                        LogEntryElementNumber logElemOy = (LogEntryElementNumber)logElement;
                        foundElement = logElemOy.Value;
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Trys to find string type item in the list of Logelement object.
        /// </summary>
        /// <param name="elementTypeValue"></param>
        /// <param name="foundElement"></param>
        /// <returns></returns>
        public bool TryGetElementString(ElementStringValues elementTypeValue, out String foundElement)
        {
            bool result = false;
            // Null is the miss value, but a found string element may also hold null, so check the
            // returned bool rather than the string.
            foundElement = null;
            lock (m_ElementList)
            {
                foreach (var logElement in m_ElementList)
                {
                    if (logElement.ElementType.TypeValue.Equals((int)elementTypeValue))
                    {
                       LogEntryElementString logElemOy = (LogEntryElementString) logElement;
                       foundElement = logElemOy.Value;
                       result = true;
                       break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Trys to find datetime type item in the list of Logelement object.
        /// </summary>
        /// <param name="elementTypeValue"></param>
        /// <param name="foundElement"></param>
        /// <returns></returns>
        public bool TryGetElementDatetime(ElementDatetimeValues elementTypeValue, out DateTime foundElement)
        {
            bool result = false;
            // DateTime.MinValue marks a miss. Test the bool, since a stored element could hold
            // MinValue as well.
            foundElement = DateTime.MinValue;
            lock (m_ElementList)
            {
                foreach (var logElement in m_ElementList)
                {
                    if (logElement.ElementType.TypeValue.Equals((int)elementTypeValue))
                    {
                       LogEntryElementDatetime logElemOy = (LogEntryElementDatetime) logElement;
                       foundElement = logElemOy.Value;
                       result = true;
                       break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Trys to find bool type item in the list of Logelement object.
        /// </summary>
        /// <param name="elementTypeValue"></param>
        /// <param name="foundElement"></param>
        /// <returns></returns>
        public bool TryGetElementBool(ElementBoolValues elementTypeValue, out Boolean foundElement)
        {
            bool result = false;
            // A miss yields false in both the result and foundElement, so only the return value
            // tells a miss from a stored false.
            foundElement = false;
            lock (m_ElementList)
            {
                foreach (var logElement in m_ElementList)
                {
                    if (logElement.ElementType.TypeValue.Equals((int)elementTypeValue))
                    {
                        LogEntryElementBool logElemOy = (LogEntryElementBool)logElement;
                        foundElement = logElemOy.Value;
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Trys to find GUID type item in the list of Logelement object.
        /// </summary>
        /// <param name="elementTypeValue"></param>
        /// <param name="foundElement"></param>
        /// <returns></returns>
        public bool TryGetElementGuid(ElementGuidValues elementTypeValue, out Guid foundElement)
        {
            bool result = false;
            // new Guid() is Guid.Empty, which is the miss value.
            foundElement = new Guid();
            lock (m_ElementList)
            {
                foreach (var logElement in m_ElementList)
                {
                    if (logElement.ElementType.TypeValue.Equals((int)elementTypeValue))
                    {
                        LogEntryElementGuid logElemOy = (LogEntryElementGuid)logElement;
                        foundElement = logElemOy.Value;
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each Remove wrapper casts its enum to int and reports whether an element with that
        /// TypeValue was found and removed.
        /// </summary>
        public bool RemoveElementOid(ElementOidValues oidValue)
        {
            return RemoveElement((int)oidValue);
        }

        public bool RemoveElementNumber(ElementNumberValues numberValue)
        {
            return RemoveElement((int)numberValue);
        }


        public bool RemoveElementString(ElementStringValues stringValue)
        {
            return RemoveElement((int)stringValue);
        }

        public bool RemoveElementDatetime(ElementDatetimeValues datetimeValue)
        {
            return RemoveElement((int)datetimeValue);
        }


        public bool RemoveElementBool(ElementBoolValues boolValue)
        {
            return RemoveElement((int)boolValue);
        }

        public bool RemoveElementGuid(ElementGuidValues guidValue)
        {
            return RemoveElement((int)guidValue);
        }

        /// <summary>
        /// Removes only the first match. Returns false and changes nothing when no element carries
        /// the value.
        /// </summary>
        private bool RemoveElement(int logElementTypeValue)
        {
            bool result = false;
            lock (m_ElementList)
            {
                foreach (ILogEntryElement logElement in m_ElementList)
                {
                    if (logElement.ElementType.TypeValue == logElementTypeValue)
                    {
                        m_ElementList.Remove(logElement);
                        result = true;
                        // The break must stay directly after Remove: continuing the foreach over a
                        // list that was just modified would throw InvalidOperationException.
                        break;
                    }
                }
            }
            return result;
        }


        #region SerializableObject override members

        /// <summary>
        /// Both Init and the default constructor call Init_exe, which replaces the list with a new
        /// empty one, so any elements held before are dropped.
        /// </summary>
        protected override void Init()
        {
            Init_exe();
        }

        private void Init_exe()
        {
            m_ElementList = new List<ILogEntryElement>();
        }

        #endregion
    }
}
