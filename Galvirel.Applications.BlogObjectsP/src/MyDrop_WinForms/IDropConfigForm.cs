using System;
using System.Windows.Forms;
using System.Drawing;
using Galvirel.Applications.BlogObjects.Publishing.Drops;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.MyDrop_WinForms//Namespace must be changed for each implementation.
{
	/// <remarks>
	/// Implementing this interface allows a drop its configuration dialog to interface with
	/// BlogObjects and its drop UI management control.
	/// <para>
	/// The config form appears in the 'Scripts' and 'Templates' property pages
	/// of the of the BlogObjects Publishing Control form. Note that the host form only
	/// aggregated visual object based on the type provided by the Form property.
	/// </para>
	/// <para>When the configuration form is discarded, the host form treats it as an aggregated visual object and attempts to 
	/// clean up by calling Dispose on the IAggregatedForm interface if implemented. The Dispose method is therefore not a method
	/// of the IDropConfigForm interface, and should be implemented separately if cleanup is required.</para>
	/// </remarks>
	public interface IDropConfigForm
	{
		/// <summary>
		/// Called when the configuration should be stored in the OwnerDrop object.
		/// </summary>
		void SaveConfig();

		/// <summary>
		/// Raised when the configuration is saved
		/// </summary>
		event EventHandler ConfigSaved;

		/// <summary>
		/// Raised when the configuration is cancelled
		/// </summary>
		event EventHandler ConfigCancelled;

		/// <summary>
		/// Invoked to display the editor for the Drops Custom Settings Script (if supported by the drop)
		/// </summary>
		event DescribedEventHandler ShowScriptEditor;

		/// <summary>
		/// Invoked to display the editor for the Drops Custom Templates (if supported by the drop)
		/// </summary>
		event DescribedEventHandler ShowTemplateEditor;

		/// <summary>
		/// Does the configuration dialog close when configuration is saved
		/// </summary>
		bool CloseOnSave{get;}

		/// <summary>
		/// False keeps the host from resizing the dialog.
		/// </summary>
		bool Resizeable{get;}

		/// <summary>
		/// Associates a Drop object with the configuration dialog.
		/// </summary>
		/// <param name="drop">Drop object</param>
		void SetOwnerDrop(Drop drop);
		
		/// <summary>
		/// The Drop object whose settings we present.
		/// </summary>
		Drop Drop{get;}
	
		/// <summary>
		/// Size the host gives the dialog when it first shows it.
		/// </summary>
		Size DefaultSize{get;}
	}
}
