// Stand-in for the studio's COM objects: answers each called member of an EnvDTE interface
// from a table, so that the studio stand-in need not implement the whole interface.
namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting.Messaging;
    using System.Runtime.Remoting.Proxies;

    internal class ComObject : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> members;

        private ComObject(Type type, Dictionary<string, Func<object[], object>> members)
            : base(type)
        {
            this.members = members;
        }

        /// <summary>
        /// Each member gets the call's arguments, and may set its ref arguments in them; events
        /// are answered under add_ and remove_.
        /// </summary>
        public static T Create<T>(Dictionary<string, Func<object[], object>> members)
        {
            return (T)new ComObject(typeof(T), members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var args = call.Args;
            if (call.MethodBase.DeclaringType == typeof(object))
            {
                // Object's own members, which property grids and hash tables call: the proxy
                // equals only itself.
                var value = call.MethodName == "Equals" ? ReferenceEquals(this.GetTransparentProxy(), args[0]) : call.MethodBase.Invoke(this, args);
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }

            Func<object[], object> member;
            if (!this.members.TryGetValue(call.MethodName, out member))
                return new ReturnMessage(new NotImplementedException(call.MethodName), call);

            var result = member(args);
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
