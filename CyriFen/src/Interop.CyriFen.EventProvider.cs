/*
 * Turns each handler added for one of the grid control's COM events into its own Advise on one
 * shared connection point, and each removal into the Unadvise for that handler's cookie. The
 * connection point is looked up from the container on the first add. It is kept while the helper
 * list holds anything and released when the last helper of any event type is removed, after which
 * the next add looks it up again. Every add and remove runs under a monitor on this instance, and
 * all event types share one helper list. The explicit __PBGrid_Event accessors at the end only
 * forward to the public add_ and remove_ methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;

namespace CyriFen
{
	#region PBGrid's Event provider helper class
	/// <summary>
	/// Connects handlers for the grid's COM events through its connection point. Each added handler
	/// gets its own sink helper and its own Advise cookie, so N handlers mean N separate
	/// connections to the control.
	/// </summary>
	internal sealed class __PBGrid_EventProvider : __PBGrid_Event, IDisposable
	{
		/// <summary>
		/// Held for the life of this object and never released here. Init reads it each time the
		/// connection point has to be found again.
		/// </summary>
		UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one helper per added handler, in the order they were added. It is null before the
		/// first add and after the last remove.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// It is null until the first add and again after the last handler is removed. The add
		/// methods use this null to decide whether to call Init.
		/// </summary>
		UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Resolves the event connection point from the container and starts an empty helper list.
		/// It is called only while the lock is held.
		/// </summary>
		private void Init()
		{
			// pPoint is copied into the field only after FindConnectionPoint returns. If that call
			// throws, m_ConnectionPoint stays null, no list is created, and the next add runs Init
			// again from the start.
			UCOMIConnectionPoint pPoint = null;
			// This is the interface ID of the control's event source interface. It must match what
			// the control's connection point container exposes, or FindConnectionPoint finds
			// nothing.
			Guid IID_IInterface = new Guid(new byte[] {23, 230, 194, 246, 147, 101, 95, 73, 166, 106, 24, 173, 17, 106, 132, 107});
			// The container is the COM object passed to the constructor. The connection point
			// found here serves every event type, because all handlers share one sink interface.
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_IInterface, out pPoint);
			// Setting this field is what makes later adds skip Init. The list is created right
			// after in the same locked call, so in normal flow the two fields become non-null
			// together.
			m_ConnectionPoint = (UCOMIConnectionPoint) pPoint; 
			// The list is rebuilt on every Init, including after the last handler was removed and
			// the state was cleared.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// This add also creates the connection point if no handler of any event type is currently
		/// attached.
		/// </summary>
		public void add_ColumnOrderChanged(__PBGrid_ColumnOrderChangedEventHandler EventSink)
		{
			// All adds and removes lock on this instance, so Init, the list and the
			// release-on-last-remove never interleave between threads.
			Monitor.Enter(this);
			// The try begins only after Enter has returned, so the finally exits only a monitor
			// that this call actually holds.
			try
			{
				// The connection point is looked up lazily on the first add, and again after a
				// remove has released it.
				if (m_ConnectionPoint == null)
					Init();

				// A new helper per call. The cookie returned by Advise is the only key Unadvise
				// accepts, so it is stored on the helper that the list keeps.
				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				// The helper object is both the COM sink handed to Advise and the entry kept in
				// the list. If Advise throws on the very first add, the connection point and empty
				// list set by Init stay in place, and the next add reuses them without calling
				// Init.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				// The cookie is stored before the helper enters the list. If Advise throws,
				// nothing is added and the lock is still released in finally.
				helper.m_dwCookie = cookie;
				// Only this one delegate field is filled on the helper. Each remove method looks
				// only at the field for its own event, so this helper can be found and unadvised
				// only by remove_ColumnOrderChanged.
				helper.m_ColumnOrderChangedDelegate = EventSink;
				// A null EventSink is not checked. The helper is advised with a null field, and
				// because the removes skip helpers whose field is null, no remove call matches it.
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				// Exit runs in finally, so an exception from Init or Advise does not leave the
				// monitor held.
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removing a handler that was never added leaves the connection unchanged, also before
		/// the first add.
		/// </summary>
		public void remove_ColumnOrderChanged(__PBGrid_ColumnOrderChangedEventHandler EventSink)
		{
			// The adds take the same lock, so a remove never runs between an add's Advise and its
			// list insert, and never sees a helper without its cookie.
			Monitor.Enter(this);
			try
			{
				// Null means no handler of any type is attached. Returning here also avoids
				// touching m_ConnectionPoint, which is null in that state.
				if (m_aEventSinkHelpers == null)
					return;
				// Worked example: a ColumnClick helper at index 0 and a ColumnOrderChanged helper
				// at index 1 give num 2. The match at i = 1 is removed, num is not 1, and the
				// connection point stays for the ColumnClick helper.
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					// The cast holds because every add method puts only __PBGrid_SinkHelper
					// objects into the list.
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					// Helpers registered for other events leave this field null and are skipped.
					// Delegate Equals matches on the same target and method, and only the first
					// match is removed. A handler added twice needs two removes.
					if ((helper.m_ColumnOrderChangedDelegate != null) && helper.m_ColumnOrderChangedDelegate.Equals(EventSink))
					{
						// The helper leaves the list before Unadvise runs. If Unadvise throws, the
						// entry is already gone and no later remove will find it.
						m_aEventSinkHelpers.RemoveAt(i);
						// The cookie from this helper's own Advise chooses which sink leaves the
						// connection. Helpers for other handlers keep their own connections.
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// num is the count taken before RemoveAt, so 1 means the list is now
						// empty. Releasing the connection point and nulling the list returns the
						// object to its initial state, and the next add runs Init again. The
						// container stays held.
						if (num == 1)
						{
							// Unadvise has to come before this release, because once
							// ReleaseComObject drops the wrapper's count to zero, any later call
							// through m_ConnectionPoint throws. The container field is not
							// released, so Init can look the connection point up again.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							// Both fields return to null together. This is the state the adds test
							// before calling Init and the removes test before searching.
							m_aEventSinkHelpers = null;
						}
						// The loop stops at the first match, so it never indexes past the
						// shortened list after RemoveAt.
						break;
					}
				}
			}
			finally
			{
				// This also runs after the early return inside try, so that path leaves the
				// monitor as well.
				Monitor.Exit(this);
			}
		}

		#region IDisposable Members
		/// <summary>
		/// Only suppresses finalization. Advised sinks remain connected until each handler is
		/// removed.
		/// </summary>
		public void Dispose()
		{
			// m_ConnectionPoint and the helper list are left as they are, so the add and remove
			// methods still work after Dispose.
			GC.SuppressFinalize(this);
		}
		#endregion

		#region IPBGridEvent Members

		/// <summary>
		/// Same pattern as the other adds: a separate Advise for each handler, stored with its
		/// cookie for the matching remove.
		/// </summary>
		public void add_RequestRowData(__PBGrid_RequestRowDataEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				// A new helper is made even when helpers for other events already exist. Helpers
				// are never shared between event types or between handlers.
				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// The same delegate added twice gives two helpers with two cookies. Each
				// remove_RequestRowData call then takes out the earlier of the two, because the
				// search runs from index 0.
				helper.m_RequestRowDataDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_RequestRowData(__PBGrid_RequestRowDataEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				// The count is read once. Only one element is removed before break, so the cached
				// bound stays valid.
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					// Delegate Equals also compares invocation lists. A combined delegate
					// therefore matches only a stored delegate combined from the same methods and
					// targets in the same order.
					if ((helper.m_RequestRowDataDelegate != null) && helper.m_RequestRowDataDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// Example: a RequestRowData helper and a KeyDown helper give num 2 here.
						// Afterwards the KeyDown helper remains and the connection point is kept;
						// removing that KeyDown handler later sees num 1 and releases it.
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_RequestRow(__PBGrid_RequestRowEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				// When two threads add at once, the lock makes the second one see the connection
				// point set by the first one's Init. Init therefore runs once per period in which
				// handlers are attached.
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				// Advise is called while the lock is held, so other threads adding or removing
				// handlers of any event type wait until it returns.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_RequestRowDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_RequestRow(__PBGrid_RequestRowEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					// A handler added for RequestRow is never found by remove_RequestRowData or
					// any other remove, because each one checks only its own delegate field.
					if ((helper.m_RequestRowDelegate != null) && helper.m_RequestRowDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// num counts helpers of every event type. The release happens only when
						// this RequestRow helper was the last helper of all types.
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_DblClick(__PBGrid_DblClickEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				// Init also runs here when earlier handlers were all removed. Each such period
				// gets a newly looked-up connection point and a new list.
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// Each stored helper keeps its delegate, and with it the delegate's target object,
				// reachable through this provider until the matching remove drops the helper from
				// the list.
				helper.m_DblClickDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_DblClick(__PBGrid_DblClickEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					// The method must be the same, and for instance methods the target must be the
					// same object. A handler for the same method on another instance does not
					// match.
					if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							// After this release, the next add of any event type goes through Init
							// again.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_MouseUp(__PBGrid_MouseUpEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				// On success the connection point holds the helper as a sink. The stored cookie is
				// the only value this provider can later use to disconnect it.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MouseUpDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_MouseUp(__PBGrid_MouseUpEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(EventSink))
					{
						// RemoveAt shifts the later helpers down by one. Since the loop breaks
						// right after, their new indexes are never read in this call.
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_MouseMove(__PBGrid_MouseMoveEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				// Advise is made through the field, which is non-null here because the check above
				// ran Init when needed. The out cookie is read only after Advise returns.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MouseMoveDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_MouseMove(__PBGrid_MouseMoveEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// Example with one helper left: num is 1, RemoveAt empties the list, and
						// Unadvise disconnects the sink. The connection point is then released and
						// both fields are set to null.
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_AfterMouseDown(__PBGrid_AfterMouseDownEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// A helper filled here is found only by remove_AfterMouseDown, even while
				// MouseDown helpers sit in the same list.
				helper.m_AfterMouseDownDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_AfterMouseDown(__PBGrid_AfterMouseDownEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_AfterMouseDownDelegate != null) && helper.m_AfterMouseDownDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_MouseDown(__PBGrid_MouseDownEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				// The order here is Advise, then cookie, then delegate, then list. A helper
				// therefore appears in the list only once it is connected and holds its cookie.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_MouseDownDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_MouseDown(__PBGrid_MouseDownEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_KeyUp(__PBGrid_KeyUpEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				// Three KeyUp handlers mean three helpers, three Advise calls and three list
				// entries, each unadvised on its own.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_KeyUpDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_KeyUp(__PBGrid_KeyUpEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_KeyUpDelegate != null) && helper.m_KeyUpDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// Example with three helpers of any types: num is 3, one is removed and
						// unadvised, two remain, and the connection point is kept.
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_KeyPress(__PBGrid_KeyPressEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_KeyPressDelegate = EventSink;
				// The list grows by one on each successful add and shrinks by one on each matched
				// remove. After calls that succeed, its Count matches the number of sinks still
				// advised.
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_KeyPress(__PBGrid_KeyPressEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_KeyPressDelegate != null) && helper.m_KeyPressDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_KeyDown(__PBGrid_KeyDownEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_KeyDownDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_KeyDown(__PBGrid_KeyDownEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				// An empty but non-null list, left when the first add's Advise threw, gives num 0,
				// and the loop does not run.
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_KeyDownDelegate != null) && helper.m_KeyDownDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_CancelEdit(__PBGrid_CancelEditEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				// Advise runs inside the try, so if it throws, the finally still exits the lock.
				// The exception reaches the caller of add_CancelEdit, or of += on the event.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_CancelEditDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_CancelEdit(__PBGrid_CancelEditEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_CancelEditDelegate != null) && helper.m_CancelEditDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_RequestEdit(__PBGrid_RequestEditEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_RequestEditDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_RequestEdit(__PBGrid_RequestEditEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_RequestEditDelegate != null) && helper.m_RequestEditDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_SelectionChange(__PBGrid_SelectionChangeEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_SelectionChangeDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_SelectionChange(__PBGrid_SelectionChangeEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_SelectionChangeDelegate != null) && helper.m_SelectionChangeDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_HeaderRightClick(__PBGrid_HeaderRightClickEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_HeaderRightClickDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_HeaderRightClick(__PBGrid_HeaderRightClickEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_HeaderRightClickDelegate != null) && helper.m_HeaderRightClickDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_ColumnWidthChanged(__PBGrid_ColumnWidthChangedEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// Each of the three column-width events has its own field and helper. Handlers for
				// one of them are connected and disconnected without affecting the other two.
				helper.m_ColumnWidthChangedDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_ColumnWidthChanged(__PBGrid_ColumnWidthChangedEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_ColumnWidthChangedDelegate != null) && helper.m_ColumnWidthChangedDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_ColumnWidthChanging(__PBGrid_ColumnWidthChangingEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ColumnWidthChangingDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_ColumnWidthChanging(__PBGrid_ColumnWidthChangingEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					// Removing a ColumnWidthChanging handler while ColumnWidthChanged handlers
					// remain leaves num above 1. Their connections and the connection point stay.
					if ((helper.m_ColumnWidthChangingDelegate != null) && helper.m_ColumnWidthChangingDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_ColumnWidthStartChange(__PBGrid_ColumnWidthStartChangeEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ColumnWidthStartChangeDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_ColumnWidthStartChange(__PBGrid_ColumnWidthStartChangeEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_ColumnWidthStartChangeDelegate != null) && helper.m_ColumnWidthStartChangeDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_ColumnClick(__PBGrid_ColumnClickEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
					Init();

				__PBGrid_SinkHelper helper = new __PBGrid_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_ColumnClickDelegate = EventSink;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_ColumnClick(__PBGrid_ColumnClickEventHandler EventSink)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
					return;
				int num = m_aEventSinkHelpers.Count;
				for (int i=0; i<num; i++)
				{
					__PBGrid_SinkHelper helper = (__PBGrid_SinkHelper) m_aEventSinkHelpers[i];
					if ((helper.m_ColumnClickDelegate != null) && helper.m_ColumnClickDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						// When this is the last helper, this release ends the connection for every
						// event type at once, since all share the one connection point.
						if (num == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		//  Constructor.
		public __PBGrid_EventProvider(Object RCWConnectionPointContainer)
		{
			// The cast throws InvalidCastException if the object does not implement
			// IConnectionPointContainer. No connection is made until the first handler is added.
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCWConnectionPointContainer;
		}

		#endregion	//  IPBGridEvent Members

		#region __PBGrid_Event Members

		// Each event of __PBGrid_Event goes to its add_ and remove_ method above.
		event __PBGrid_ColumnClickEventHandler __PBGrid_Event.ColumnClick
		{
			// These are explicit interface implementations, so += and -= reach them only through a
			// __PBGrid_Event reference. The public add_ and remove_ methods can also be called
			// directly.
			add { add_ColumnClick(value); }
			// Each remove accessor forwards the same delegate value, so a -= must pass a delegate
			// equal to the one given to += to find its helper.
			remove { remove_ColumnClick(value); }
		}

		event __PBGrid_ColumnWidthStartChangeEventHandler __PBGrid_Event.ColumnWidthStartChange
		{
			add { add_ColumnWidthStartChange(value); }
			remove { remove_ColumnWidthStartChange(value); }
		}

		event __PBGrid_ColumnWidthChangingEventHandler __PBGrid_Event.ColumnWidthChanging
		{
			add { add_ColumnWidthChanging(value); }
			remove { remove_ColumnWidthChanging(value); }
		}

		event __PBGrid_ColumnWidthChangedEventHandler __PBGrid_Event.ColumnWidthChanged
		{
			add { add_ColumnWidthChanged(value); }
			remove { remove_ColumnWidthChanged(value); }
		}

		event __PBGrid_HeaderRightClickEventHandler __PBGrid_Event.HeaderRightClick
		{
			add { add_HeaderRightClick(value); }
			remove { remove_HeaderRightClick(value); }
		}

		event __PBGrid_SelectionChangeEventHandler __PBGrid_Event.SelectionChange
		{
			add { add_SelectionChange(value); }
			remove { remove_SelectionChange(value); }
		}

		event __PBGrid_RequestEditEventHandler __PBGrid_Event.RequestEdit
		{
			add { add_RequestEdit(value); }
			remove { remove_RequestEdit(value); }
		}

		event __PBGrid_CancelEditEventHandler __PBGrid_Event.CancelEdit
		{
			add { add_CancelEdit(value); }
			remove { remove_CancelEdit(value); }
		}

		event __PBGrid_KeyDownEventHandler __PBGrid_Event.KeyDown
		{
			add { add_KeyDown(value); }
			remove { remove_KeyDown(value); }
		}

		event __PBGrid_KeyPressEventHandler __PBGrid_Event.KeyPress
		{
			add { add_KeyPress(value); }
			remove { remove_KeyPress(value); }
		}

		event __PBGrid_KeyUpEventHandler __PBGrid_Event.KeyUp
		{
			add { add_KeyUp(value); }
			remove { remove_KeyUp(value); }
		}

		event __PBGrid_MouseDownEventHandler __PBGrid_Event.MouseDown
		{
			add { add_MouseDown(value); }
			remove { remove_MouseDown(value); }
		}

		event __PBGrid_AfterMouseDownEventHandler __PBGrid_Event.AfterMouseDown
		{
			add { add_AfterMouseDown(value); }
			remove { remove_AfterMouseDown(value); }
		}

		event __PBGrid_MouseMoveEventHandler __PBGrid_Event.MouseMove
		{
			add { add_MouseMove(value); }
			remove { remove_MouseMove(value); }
		}

		event __PBGrid_MouseUpEventHandler __PBGrid_Event.MouseUp
		{
			add { add_MouseUp(value); }
			remove { remove_MouseUp(value); }
		}

		event __PBGrid_DblClickEventHandler __PBGrid_Event.DblClick
		{
			add { add_DblClick(value); }
			remove { remove_DblClick(value); }
		}

		event __PBGrid_RequestRowEventHandler __PBGrid_Event.RequestRow
		{
			add { add_RequestRow(value); }
			remove { remove_RequestRow(value); }
		}

		event __PBGrid_RequestRowDataEventHandler __PBGrid_Event.RequestRowData
		{
			add { add_RequestRowData(value); }
			remove { remove_RequestRowData(value); }
		}

		/// <summary>
		/// Each pair maps one interface event to its own add and remove methods. Their order here
		/// has no effect on behaviour.
		/// </summary>
		event __PBGrid_ColumnOrderChangedEventHandler __PBGrid_Event.ColumnOrderChanged
		{
			add { add_ColumnOrderChanged(value); }
			remove { remove_ColumnOrderChanged(value); }
		}

		#endregion	//  __PBGrid_Event Members

	}
	#endregion //  PBGrid's Event provider

}
