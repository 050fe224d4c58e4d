using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Wraps the blog's drops XML node and lazily builds one cached Drop object per dropId,
	/// forwarding each cached drop's events to the list's own subscribers.
	/// </summary>
	public class DropList
	{
		/// <summary>
		/// Keyed by dropId; holds at most one object per id so every lookup of the same drop
		/// returns the same instance.
		/// </summary>
		protected Hashtable DropsCache = new Hashtable();
		private XmlNode DropsNode;
		private Blog RefBlog;

		//events
		public event StringModifiedEventHandler DropSettingChanged;
		public event ElementModifiedEventHandler DropChanged;
		public event EventHandler DropListChanged;
		public event Drop.DropEventHandler DropEvent;

		//methods
		public DropList(Blog blog)
		{
			RefBlog = blog;
			this.DropsNode = blog.DropsNode;
		}

		/// <summary>
		/// Runs on the finalizer thread, so it only clears references and raises no events.
		/// </summary>
		~DropList()
		{
			Unload();
		}

		internal void Unload()
		{
			if(DropsCache != null)
			{
				DropsCache.Clear();
			}
			RefBlog = null;
			DropsNode = null;
		}


		#region IDropList implementation
		/// <summary>
		/// Gets or sets the drop to be used when no specific drop is specified (as with bMaintainDrop when editing).
		/// </summary>
		public Drop Default
		{
			get
			{
				Drop drop = null;
				string id = "";
				// The "default" attribute wins; "defaultDrop" is read only when "default" is
				// absent entirely, not when it is present but empty.
				if(DropsNode.Attributes["default"] != null)
				{
					id = DropsNode.Attributes["default"].Value;
					if(id != "" && this.Exists(id))
					{
						drop = this[id];
					}
				}
				else if((DropsNode.Attributes["defaultDrop"] != null))
				{
					id = DropsNode.Attributes["defaultDrop"].Value;
					if(id != "" && this.Exists(id))
					{
						drop = this[id];
					}
				}
				// Falls back to the first drop and writes its id back as "default", so a read can
				// modify the XML. With no drops the result is null.
				if(drop == null && this.Count > 0)
				{
					Default = this[0];
					drop = this[0];
				}
				return drop;
			}
			set
			{
				// Throws on a null value, because value.Id is read before anything is written.
				XmlUtil.SetXmlAttribute(DropsNode, "default", value.Id);
			}
		}

		/// <summary>
		/// Returns Drop from DropList based on designated id/dropId string.
		/// </summary>
		public Drop this[string dropId]
		{
			get
			{
				// The id is placed inside the XPath literal as is, so an id containing a double
				// quote breaks the query.
				XmlNode dropNode = this.DropsNode.SelectSingleNode("drop[@dropId=\"" + dropId + "\"]");
                if (dropNode != null)
                {
                    return this.GetDropObject(dropNode);
                }
                else
                { return null; }
			}
		}

		/// <summary>
		/// Returns Drop from DropList based on designated in-of-bounds 0-based index.
		/// </summary>
		public Drop this[int index]
		{
			get
			{
				// Runs the XPath query twice; Count and the indexer each select the drop nodes
				// again.
				if(index >= 0 && index < DropsNode.SelectNodes("drop").Count)
				{
					XmlNode dropNode = DropsNode.SelectNodes("drop")[index];
					if(dropNode != null)
					{
						return (GetDropObject(dropNode));

					}
					else
					{
						throw(new IndexOutOfRangeException());
					}
				}
				else
				{
					throw(new IndexOutOfRangeException());
				}
			}
		}

		
	
		/// <summary>
		/// Removes designated drop.
		/// </summary>
		public void Remove(string dropId)
		{
			Remove(this[dropId]);
		}


		/// <summary>
		/// Removes designated drop. Returns false if the operation was cancelled
		/// (such as when dependency checking is enabled and drop has dependency on some article).
		/// </summary>
		public bool Remove(Drop drop)
		{
			try
			{
				// Article associations are cleared before the node goes, so a Cancel leaves both
				// the XML and the cache untouched.
				if(RefBlog.RemoveDropArticleAssociations(drop) == DialogResult.Cancel)
				{
					//operation cancelled
					return false;
				}
			}
			catch(Exception ex)
			{
				// Rethrowing with "throw ex" resets the exception's stack trace to this line.
				throw(ex);
			}
			XmlNode removeNode = DropsNode.SelectSingleNode("drop[@dropId=\"" + drop.Id + "\"]");
			// The cache entry is dropped first so that a later lookup of the same id cannot return
			// the removed object.
			if(DropsCache[drop.Id] != null)
			{
				DropsCache.Remove(drop.Id);
			}
			// If no node matches drop.Id, removeNode is null and RemoveChild throws after the
			// cache entry is already gone.
			DropsNode.RemoveChild(removeNode);
			if(DropListChanged != null)
			{
				DropListChanged(this, new EventArgs());
			}
			return true;
		}

		/// <summary>
		/// Removes drop at designated in-bounds 0-based index.
		/// </summary>
		public void RemoveAt(int index)
		{
			Remove(this[index]);
		}

		/// <summary>
		/// Returns number of drop objects contained in DropList.
		/// </summary>
		public int Count
		{
			get
			{
				return DropsNode.SelectNodes("drop").Count;
			}
		}
		#endregion

		/// <summary>
		/// Friendlier version of GetDropObject: returns a drop object for the node based on specified dropId.
		/// </summary>
		public Drop GetDropObject(string dropId)
		{
			return GetDropObject(this.DropsNode.SelectSingleNode("drop[@dropId = \"" + dropId + "\"]"));
		}

		/// <summary>
		/// Returns Drop object generated from XmlNode and is a certain subclass of Drop.
		/// </summary>
		/// <param name="dropNode">The XmlNode from which a certain Drop subclass object is to be made.</param>
		public Drop GetDropObject(XmlNode dropNode)
		{
			//check if cached
			if(DropsCache[XmlUtil.GetXmlAttribute(dropNode, "dropId")] != null)
			{
				return (Drop)DropsCache[dropNode.Attributes["dropId"].Value];
			}
			string dropType;
			try
			{
				// A missing dropType attribute throws NullReferenceException, which the catch
				// below turns into "generic".
				dropType = dropNode.Attributes["dropType"].Value;
			}
			catch
			{
				dropType = "generic";
			}
			if(dropType == "")
			{
				dropType = "generic";
			}
			Drop dropObj = null;
			try
			{
				dropObj = Drop.CreateDropObject(this.RefBlog, dropNode, dropType);
			}
			catch(Exception ex)
			{
				//if an exception is thrown, it is usually due to the required drop class file not being present.
				if(ex.InnerException != null)
				{
					// Reports the inner exception when there is one, which is where a failure
					// inside a reflection-based constructor surfaces.
					ex = ex.InnerException;
				}
				RefBlog.RaiseLogEvent(ex.Message, "GetDropObject", Util.LogLevel.Basic, Util.LogEventSeverity.Critical);
				if(Globals.WindowsUI == true)
				{
					MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				dropObj = new CDropGeneric(this.RefBlog, dropNode);
			}
			if(dropObj != null)
			{
				// Handlers are attached only when an object is first cached, so each drop's events
				// are forwarded once.
				if((DropsCache[dropObj.Id]) == null)
				{
					//only cache it if it hasn't already been put in cache
					this.DropsCache.Add(dropObj.Id, dropObj);
					dropObj.ID_Reset += new ObjectChangeEventHandler(Drop_ID_Reset);
					dropObj.SettingChanged += new StringModifiedEventHandler(Drop_SettingChanged);
					dropObj.Changed += new ElementModifiedEventHandler(Drop_Changed);
					dropObj.DropEvent += new Drop.DropEventHandler(Drop_DropEvent);
					// Fires the list-changed event whenever a drop object is first cached,
					// including during plain reads.
					if(DropListChanged != null)
					{
						DropListChanged(this, new EventArgs());
					}
				}
				//return the drop from the cache
				dropObj = (Drop)DropsCache[dropObj.Id];
			}

			return dropObj;
		}
		
		public bool Exists(string dropId)
		{
			bool found = false;
			if(this.DropsNode.SelectSingleNode("drop[@dropId = \"" + dropId + "\"]") != null)
			{
				found = true;
			}
			return found;
		}

		#region LIST EVENT HANDLERS

		private void Drop_SettingChanged(object sender, StringModifiedEventArgs e)
		{
			if(DropSettingChanged != null)
			{
				DropSettingChanged(sender, e);
			}
		}

		private void Drop_Changed(object sender, ElementModifiedEventArgs e)
		{
			if(DropChanged != null)
			{
				DropChanged(sender, e);
			}
		}

		//maintain synchronization with cache
		private void Drop_ID_Reset(object sender, ObjectChangeEventArgs e)
		{
			if(DropsCache[e.Previous] != null && e.Previous.ToString() != "")
			{
                Drop drop = (Drop)DropsCache[e.Previous.ToString()];
                DropsCache.Remove(e.Previous.ToString());
                DropsCache.Add(e.New.ToString(), drop);
			}
		}

		private void Drop_DropEvent(object sender, Drop.DropEventArgs e)
		{
			if(DropEvent != null)
			{
				DropEvent(sender, e);
			}
		}
		#endregion



	}
}
