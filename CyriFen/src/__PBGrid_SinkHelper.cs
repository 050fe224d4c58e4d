/*
 * Receives grid event calls through the __PBGrid interface and passes each one on to a matching
 * delegate field. Every field is public, so handlers are assigned from outside this class. Each
 * method checks its own field and does nothing while it is null, so events with no handler are
 * dropped silently. Parameters passed by ref go straight through to the delegate, so any value the
 * delegate writes (a Cancel, Allowed or Processed flag, or a changed key code or coordinate)
 * reaches whoever called the sink method.
 */
using System.Runtime.InteropServices;

namespace CyriFen
{
	/// <summary>
	/// ClassInterfaceType.None stops COM interop from generating a class interface, so COM sees
	/// this object only through the interfaces it implements, here __PBGrid.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __PBGrid_SinkHelper : __PBGrid
	{
		/// <summary>
		/// Only code in this assembly can create the sink; it starts with every delegate null and
		/// m_dwCookie at zero.
		/// </summary>
		internal __PBGrid_SinkHelper()
		{
		}

		public void ColumnOrderChanged()
		{
			bool flag = m_ColumnOrderChangedDelegate != null;
			if (flag)
			{
				m_ColumnOrderChangedDelegate.Invoke();
			}
		}

		public void RequestRowData(int row)
		{
			bool flag = m_RequestRowDataDelegate != null;
			if (flag)
			{
				m_RequestRowDataDelegate.Invoke(row);
			}
		}

		/// <summary>
		/// Cancel keeps whatever value the caller passed in unless the delegate writes to it; with
		/// no delegate it comes back unchanged.
		/// </summary>
		public void RequestRow(int row, string id, bool Mark, int Level, bool Expanded, ref bool Cancel)
		{
			bool flag = m_RequestRowDelegate != null;
			if (flag) 
			{
				m_RequestRowDelegate.Invoke(row, id, Mark, Level, Expanded, ref Cancel);
			}
		}

		public void DblClick(int row, int col)
		{
			bool flag = m_DblClickDelegate != null;
			if (flag)
			{
				m_DblClickDelegate.Invoke(row, col);
			}
		}

		public void MouseUp(ref short Button, ref short Modifiers, ref float Xcoord, ref float Ycoord)
		{
			bool flag = m_MouseUpDelegate != null;
			if (flag) 
			{
				m_MouseUpDelegate.Invoke(ref Button, ref Modifiers, ref Xcoord, ref Ycoord);
			}
		}

		public void MouseMove(ref short Button, ref short Modifiers, ref float Xcoord, ref float Ycoord)
		{
			bool flag = m_MouseMoveDelegate != null;
			if (flag) 
			{
				m_MouseMoveDelegate.Invoke(ref Button, ref Modifiers, ref Xcoord, ref Ycoord);
			}
		}

		/// <summary>
		/// AfterMouseDown and MouseDown share one signature but go to separate fields, so a handler
		/// on one does not receive the other.
		/// </summary>
		public void AfterMouseDown(ref short Button, ref short Modifiers, ref float Xcoord, ref float Ycoord, ref bool Processed)
		{
			bool flag = m_AfterMouseDownDelegate != null;
			if (flag) 
			{
				m_AfterMouseDownDelegate.Invoke(ref Button, ref Modifiers, ref Xcoord, ref Ycoord, ref Processed);
			}
		}

		public void MouseDown(ref short Button, ref short Modifiers, ref float Xcoord, ref float Ycoord, ref bool Processed)
		{
			bool flag = m_MouseDownDelegate != null;
			if (flag) 
			{
				m_MouseDownDelegate.Invoke(ref Button, ref Modifiers, ref Xcoord, ref Ycoord, ref Processed);
			}
		}

		public void KeyUp(ref short KeyCode, ref short Shift)
		{
			bool flag = m_KeyUpDelegate != null;
			if (flag) 
			{
				m_KeyUpDelegate.Invoke(ref KeyCode, ref Shift);
			}
		}

		public void KeyPress(ref short KeyAscii)
		{
			bool flag = m_KeyPressDelegate != null;
			if (flag) 
			{
				m_KeyPressDelegate.Invoke(ref KeyAscii);
			}
		}

		/// <summary>
		/// When no KeyDown handler is set, KeyCode, Shift and Processed all return to the caller
		/// exactly as they came in.
		/// </summary>
		public void KeyDown(ref short KeyCode, ref short Shift, ref bool Processed)
		{
			bool flag = m_KeyDownDelegate != null;
			if (flag) 
			{
				m_KeyDownDelegate.Invoke(ref KeyCode, ref Shift, ref Processed);
			}
		}

		public void CancelEdit()
		{
			bool flag = m_CancelEditDelegate != null;
			if (flag)
			{
				m_CancelEditDelegate.Invoke();
			}
		}

		/// <summary>
		/// Allowed is left as the caller set it when no RequestEdit handler exists, so the caller's
		/// default decides whether the edit goes ahead.
		/// </summary>
		public void RequestEdit(int row, int col, short editStyle, ref bool Allowed)
		{
			bool flag = m_RequestEditDelegate != null;
			if (flag) 
			{
				m_RequestEditDelegate.Invoke(row, col, editStyle, ref Allowed);
			}
		}

		public void SelectionChange(int NewAnchorRow, int OldAnchorRow)
		{
			bool flag = m_SelectionChangeDelegate != null;
			if (flag)
			{
				m_SelectionChangeDelegate.Invoke(NewAnchorRow, OldAnchorRow);
			}
		}

		public void HeaderRightClick(float Xpos, float Ypos)
		{
			bool flag = m_HeaderRightClickDelegate != null;
			if (flag)
			{
				m_HeaderRightClickDelegate.Invoke(Xpos, Ypos);
			}
		}

		/// <summary>
		/// The three column width methods take the same arguments, but each forwards only to its
		/// own field, so each stage needs its own handler.
		/// </summary>
		public void ColumnWidthChanged(int col, int newWidth, ref bool Allowed)
		{
			bool flag = m_ColumnWidthChangedDelegate != null;
			if (flag) 
			{
				m_ColumnWidthChangedDelegate.Invoke(col, newWidth, ref Allowed);
			}
		}

		public void ColumnWidthChanging(int col, int newWidth, ref bool Allowed)
		{
			bool flag = m_ColumnWidthChangingDelegate != null;
			if (flag) 
			{
				m_ColumnWidthChangingDelegate.Invoke(col, newWidth, ref Allowed);
			}
		}

		public void ColumnWidthStartChange(int col, int newWidth, ref bool Allowed)
		{
			bool flag = m_ColumnWidthStartChangeDelegate != null;
			if (flag) 
			{
				m_ColumnWidthStartChangeDelegate.Invoke(col, newWidth, ref Allowed);
			}
		}

		public void ColumnClick(int col)
		{
			bool flag = m_ColumnClickDelegate != null;
			if (flag)
			{
				m_ColumnClickDelegate.Invoke(col);
			}
		}

		/// <summary>
		/// Holds an int starting at zero that no method in this class reads or changes; any other
		/// value must be assigned through the public field.
		/// </summary>
		public int m_dwCookie = 0;

		/// <summary>
		/// One delegate field per event method; null means the matching method returns without
		/// doing anything, and plain assignment replaces any earlier handler rather than adding to
		/// it.
		/// </summary>
		public __PBGrid_ColumnOrderChangedEventHandler m_ColumnOrderChangedDelegate = null;

		public __PBGrid_RequestRowDataEventHandler m_RequestRowDataDelegate = null;

		public __PBGrid_RequestRowEventHandler m_RequestRowDelegate = null;

		public __PBGrid_DblClickEventHandler m_DblClickDelegate = null;

		public __PBGrid_MouseUpEventHandler m_MouseUpDelegate = null;

		public __PBGrid_MouseMoveEventHandler m_MouseMoveDelegate = null;

		public __PBGrid_AfterMouseDownEventHandler m_AfterMouseDownDelegate = null;

		public __PBGrid_MouseDownEventHandler m_MouseDownDelegate = null;

		public __PBGrid_KeyUpEventHandler m_KeyUpDelegate = null;

		public __PBGrid_KeyPressEventHandler m_KeyPressDelegate = null;

		public __PBGrid_KeyDownEventHandler m_KeyDownDelegate = null;

		public __PBGrid_CancelEditEventHandler m_CancelEditDelegate = null;

		public __PBGrid_RequestEditEventHandler m_RequestEditDelegate = null;

		public __PBGrid_SelectionChangeEventHandler m_SelectionChangeDelegate = null;

		public __PBGrid_HeaderRightClickEventHandler m_HeaderRightClickDelegate = null;

		public __PBGrid_ColumnWidthChangedEventHandler m_ColumnWidthChangedDelegate = null;

		public __PBGrid_ColumnWidthChangingEventHandler m_ColumnWidthChangingDelegate = null;

		public __PBGrid_ColumnWidthStartChangeEventHandler m_ColumnWidthStartChangeDelegate = null;

		/// <summary>
		/// ColumnClick reads this field each time it runs, so reassigning it takes effect from the
		/// next click.
		/// </summary>
		public __PBGrid_ColumnClickEventHandler m_ColumnClickDelegate = null;
	}
}
