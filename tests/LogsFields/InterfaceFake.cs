using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Syvoto.UniLock.Common.Types;

namespace UniLock.Tests.LogsFields
{
    // Stands in for the data layer's large interfaces (SQL Server does not run here): each call
    // goes to one handler by member name; out parameters are set in the argument array, and a call
    // the handler leaves unanswered returns the default of its type (a fake of the same handler for
    // an interface, Error for a data call).
    public class InterfaceFake<T> : RealProxy
    {
        private readonly Func<string, object[], object> m_Handler;

        private InterfaceFake(Func<string, object[], object> handler) : base(typeof(T)) { m_Handler = handler; }

        public static T Create(Func<string, object[], object> handler) => (T)new InterfaceFake<T>(handler).GetTransparentProxy();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var args = (object[])call.Args.Clone();
            object result = m_Handler(call.MethodName, args);
            var returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            if (result == null && returnType.IsValueType && returnType != typeof(void))
                result = Activator.CreateInstance(returnType);
            if (result == null && returnType == typeof(UniLockDBResult))
                result = UniLockDBResult.Error;
            if (result == null && returnType.IsInterface)
                result = typeof(InterfaceFake<>).MakeGenericType(returnType).GetMethod("Create").Invoke(null, new object[] { m_Handler });
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
