// Stand-in for the Owin library's IAppBuilder: the builder a start-up class adds its middleware to.
using System;
using System.Collections.Generic;

namespace Owin
{
    public interface IAppBuilder
    {
        /// <summary>Values the host and the start-up share (the server, the app's disposing token).</summary>
        IDictionary<string, object> Properties { get; }

        /// <summary>Adds a middleware: an OwinMiddleware type (built with the next one and args) or a
        /// Func&lt;AppFunc, AppFunc&gt;.</summary>
        IAppBuilder Use(object middleware, params object[] args);

        /// <summary>Builds the pipeline into an AppFunc, Func&lt;IDictionary&lt;string, object&gt;, Task&gt;.</summary>
        object Build(Type returnType);

        IAppBuilder New();
    }
}
