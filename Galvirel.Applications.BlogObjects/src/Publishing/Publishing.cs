/*
 * Declares the publishing queue's shared vocabulary: item classes, item actions and a
 * credentials-request delegate. It also declares the IPublishQueue contract for adding, cancelling
 * and tracking queued items, and the IDropConfigForm contract for forms that edit a Drop's
 * settings.
 */
using System;
using System.Reflection;
using Galvirel;
using Galvirel.Applications;
using System.Web.Mail;
using System.Net.Mail;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	#region QueueItemClass
	
	/// <summary>
	/// Values are implicit, numbering 0 to 2 in declaration order.
	/// </summary>
	public enum QueueItemClass
	{
		Blog,
		Article,
		Drop
	}
	#endregion QueueItemClass
	#region QueueItemAction
	
	public enum QueueItemAction
	{
		Post,
		PublishArticle,
		PublishBlog,
		Delete,
		Port,
	}
	#endregion QueueItemAction

	#region Delegates

	public delegate void CredentialsRequestedEventHandler(object sender, CredentialsRequestedEventArgs e);
	#endregion Delegates
	#region IPublishQueue
  public interface IPublishQueue
	{
		event PublishQueue.QueueEventHandler StartingQueueItem;
		event PublishQueue.QueueEventHandler StoppedQueueItem;
		event EventHandler RequestExit;
		void AddQueueItem(PublishQueueItem item);

		/// <summary>
		/// Queues a call described by reflection, a MethodInfo with its target object and its
		/// arguments as params, instead of a prebuilt PublishQueueItem.
		/// </summary>
		void AddQueueItem(MethodInfo method, 
			bool backgroundThread, 
			object target, 
			QueueItemClass _class, 
			QueueItemAction action, 
			object tag, 
			params object[] parameters);

		PublishQueueItem CurrentQueueItem{get;}
		void CancelQueueItem(PublishQueueItem item);
		bool RaiseRequestExitOnZeroCount{get;set;}
		bool AllowUnload{get;set;}
		int UnfinishedCount{get;}
		void Close();
	}
	#endregion IPublishQueue

}

namespace Galvirel.Applications.BlogObjects.Publishing.WinForms
{
	/// <summary>
	/// A form implementing this exposes the Drop it edits through a settable property and reports
	/// the outcome of editing through the ConfigSaved and ConfigCancelled events.
	/// </summary>
	public interface IDropConfigForm
	{
		void SaveConfig();
		event EventHandler ConfigSaved;
		event EventHandler ConfigCancelled;
		bool CloseOnSave{get;}
		bool Resizeable{get;}
		event DescribedEventHandler ShowScriptEditor;
		event DescribedEventHandler ShowTemplateEditor;
		Drop Drop{get;set;}
		System.Drawing.Size DefaultSize{get;}
		CustomSettingsBrowser SettingsBrowser{get;}
	}
}
