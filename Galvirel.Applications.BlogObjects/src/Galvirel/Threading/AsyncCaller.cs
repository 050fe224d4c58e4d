using System;
using System.Reflection;
using System.Threading;

namespace Galvirel.Threading
{
	/// <summary>
	/// Runs a method on its own thread and raises Result with what the method returned or threw.
	/// The thread is created unstarted, so callers can hook Result and set thread options first.
	/// </summary>
	public class AsyncCaller
	{
		public delegate void AsyncCallResultEventHandler(object sender, AsyncCallResultEventArgs e);

		public class AsyncCallResultEventArgs : EventArgs
		{
			public object ReturnValue;
			public Exception Error;
			public AsyncCallResultEventArgs(object returnValue, Exception error)
			{
				ReturnValue = returnValue;
				Error = error;
			}
		}

		public event AsyncCallResultEventHandler Result;

		private MethodInfo method;
		private object target;
		private object[] parameters;
		private Thread thread;

		public AsyncCaller(MethodInfo method, object target, object[] parameters)
		{
			this.method = method;
			this.target = target;
			this.parameters = parameters;
			thread = new Thread(new ThreadStart(Run));
		}

		public static AsyncCaller ExecAsyncMethod(MethodInfo method, object target, bool start, params object[] parameters)
		{
			AsyncCaller caller = new AsyncCaller(method, target, parameters);
			if (start)
				caller.Thread.Start();
			return caller;
		}

		public Thread Thread
		{
			get {return thread;}
		}

		private void Run()
		{
			object ret = null;
			Exception error = null;
			try
			{
				ret = method.Invoke(target, parameters);
			}
			catch (TargetInvocationException err)
			{
				error = err.InnerException;
			}
			if (Result != null)
				Result(this, new AsyncCallResultEventArgs(ret, error));
		}
	}
}
