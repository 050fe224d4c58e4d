/*
 * Wraps a method call found by reflection, with its target and arguments, as a publish queue entry
 * that runs on its own thread. The constructor only stores these values. Nothing runs until Start
 * passes them to AsyncCaller, starts the caller's thread and marks the item started; HasFinished
 * and ThreadState then read that thread.
 */
using System;
using System.Threading;
using System.Reflection;

using Galvirel.Applications;
using Galvirel.Applications.BlogObjects;
using Galvirel.Threading;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	public class PublishQueueItem{
		#region .Some Private Members For Queue Item
		private object id;
		private bool backgroundThread;
		private object[] parameters;
		private QueueItemClass qClass;
		private QueueItemAction qAction;
		private MethodInfo qMethod;
		private object obj;
		private string txt;
		private AsyncCaller tc;
		private bool started;
		/// <summary>
		/// -1 means this item has no label number yet; txtIndex below is one counter shared by
		/// every instance.
		/// </summary>
		private int tIndex=-1;
		private static int txtIndex=0;
		#endregion

		#region .Constructor.
		public PublishQueueItem(MethodInfo method, bool backgroundThread, Object target, 
			QueueItemClass _class, QueueItemAction action, object id, params object[] parameters){
			tc = null;
			qMethod = method;
			qClass = _class;
			qAction = action;
			txt = null;
			obj = target;
			this.parameters = parameters;
			this.backgroundThread = backgroundThread;
			this.id = id;
			this.started=false;
		}
		#endregion

		#region .Public Properties.
		public object Id{
			get{return id;}
		}

		public bool IsBackgroundThread{
			get{return backgroundThread;}
		}

		public object[] Parameters{
			get{return parameters;}
		}

		public QueueItemClass Class{
			get{return qClass;}
		}
	
		public QueueItemAction Action{
			get{return qAction;}
		}

		public MethodInfo Method{
			get{return qMethod;}
		}

		public Object Target{
			get{return obj;}
		}

		public string Text{
			get{
				if(txt != null){
					return txt;
				}else{
					// The number is drawn on the first read only, so with Class A and Action B the
					// first item read gets "A_B 1" and keeps it on later reads.
					if(tIndex==-1){
						tIndex = ++txtIndex;
					}
					return this.Class + "_" + this.Action + " " + tIndex;
				}
			}
			set{
				txt=value;
			}
		}

		public Galvirel.Threading.AsyncCaller ThreadCaller{
			get{return tc;}
		}

		public bool HasStarted{
			get{return started;}
		}

		public bool HasFinished{
			get{
				// HasStarted is checked first because ThreadState reads the caller, which is null
				// until Start; Stopped is tested as a bit because thread states combine.
				return (this.HasStarted && (this.ThreadState & ThreadState.Stopped)==ThreadState.Stopped);
			}
		}
		#endregion

		#region .Public Methods.
		public override string ToString(){
			return Text;
		}

		public void Start(){
			this.started=true;
			tc = AsyncCaller.ExecAsyncMethod(this.Method, this.Target, false, parameters);
			// Setting the flag before the thread starts means a background thread will not keep
			// the process alive.
			this.tc.Thread.IsBackground = this.IsBackgroundThread;
			this.tc.Thread.Start();
		}

		/// <summary>
		/// Only valid after Start, because ThreadCaller is null until then.
		/// </summary>
		public ThreadState ThreadState{
			get{return this.ThreadCaller.Thread.ThreadState;}
		}
		#endregion
	}
}
