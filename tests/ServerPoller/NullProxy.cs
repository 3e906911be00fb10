/*
 * A RealProxy whose transparent proxy implements T and answers each call with its return type's
 * default value. A zero-filled instance is returned for value types, and null for reference types
 * and void. Tests use it where a dependency must exist but its calls do not matter.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace UniLock.Tests.ServerPoller
{
    /// <summary>
    /// An interface whose every call does nothing and returns the default value.
    /// </summary>
    internal class NullProxy<T> : RealProxy
    {
        private NullProxy() : base(typeof(T))
        {
        }

        public static T Create()
        {
            return (T)new NullProxy<T>().GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
            // typeof(void) counts as a value type but cannot be instantiated, so it is excluded
            // here and void calls get null.
            object value = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
