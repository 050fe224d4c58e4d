// Part of the stand-in for the Internet Explorer HTML engine (mshtml): the engine's objects are
// COM objects, which answer a cast to any interface they support by its IID (QueryInterface),
// also to interfaces their callers declare themselves. Mono has no COM, so a remoting proxy
// does that here for the IIDs an object names.
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace mshtml
{
	internal class ComObject : RealProxy, IRemotingTypeInfo
	{
		private MarshalByRefObject target;
		private Guid[] iids;

		private ComObject(MarshalByRefObject target, Guid[] iids) : base(target.GetType())
		{
			this.target = target;
			this.iids = iids;
		}

		/// <summary>Returns the object as the engine hands it out: castable to its own interfaces and to the given IIDs.</summary>
		public static object Wrap(MarshalByRefObject target, params Guid[] iids)
		{
			return new ComObject(target, iids).GetTransparentProxy();
		}

		public string TypeName
		{
			get { return target.GetType().FullName; }
			set { }
		}

		public bool CanCastTo(Type fromType, object o)
		{
			return fromType.IsInstanceOfType(target) || (fromType.IsInterface && Array.IndexOf(iids, fromType.GUID) >= 0);
		}

		/// <summary>Calls the target's own member, or for an interface named by IID the target's public method of that name.</summary>
		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			object[] args = call.Args;
			try
			{
				MethodBase method = call.MethodBase;
				if(!method.DeclaringType.IsInstanceOfType(target))
				{
					method = target.GetType().GetMethod(call.MethodName);
					if(method == null) throw new NotImplementedException(call.MethodName + " is not implemented by the engine stand-in.");
				}
				object ret = method.Invoke(target, args);
				return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
			}
			catch(TargetInvocationException e)
			{
				return new ReturnMessage(e.InnerException, call);
			}
			catch(Exception e)
			{
				return new ReturnMessage(e, call);
			}
		}
	}
}
