/*
 * Dialog form that hosts one drop configuration control. AddConfigFormControl sizes the window to
 * the control's DefaultSize, docks it into MainArea, titles the window with the drop type, picks a
 * border from Resizeable and subscribes to the control's saved and cancelled events. Those events
 * close the dialog with OK or Cancel only when the control's CloseOnSave is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Galvirel.Applications.BlogObjects.Publishing.WinForms
{
  /// <summary>
  /// Summary description for DropConfigFormContainer.
  /// </summary>
  public class DropConfigFormContainer : System.Windows.Forms.Form
  {
    public System.Windows.Forms.Panel MainArea;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The hosted control; set only by AddConfigFormControl and read by both event handlers.
    /// </summary>
    private IDropConfigForm ConfigCtrl = null;
    public DropConfigFormContainer()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DropConfigFormContainer));
      this.MainArea = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // MainArea
      // 
      this.MainArea.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MainArea.Location = new System.Drawing.Point(0, 0);
      this.MainArea.Name = "MainArea";
      this.MainArea.Size = new System.Drawing.Size(292, 266);
      this.MainArea.TabIndex = 0;
      // 
      // DropConfigFormContainer
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(292, 266);
      this.Controls.Add(this.MainArea);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "DropConfigFormContainer";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Drop Configuration";
      this.ResumeLayout(false);

    }
    #endregion
    public void AddConfigFormControl(Drop drop, UserControl ctrl)
    {
      // The control must implement IDropConfigForm, or this cast throws before anything is added.
      ConfigCtrl = (IDropConfigForm)ctrl;
      ClientSize = ((IDropConfigForm)ctrl).DefaultSize;

      ctrl.Location = new Point(0,0);
      ctrl.Name = "DropConfigForm";
      ctrl.Dock = DockStyle.Fill;
      MainArea.Controls.Add(ctrl);
     
      ((IDropConfigForm)ctrl).ConfigSaved += new EventHandler(DropConfigFormContainer_ConfigSaved);
      ((IDropConfigForm)ctrl).ConfigCancelled += new EventHandler(DropConfigFormContainer_ConfigCancelled);

      // Example: a drop of type "X" gives the title "X Drop Configuration".
      this.Text = drop.Type + " Drop Configuration";

      // set border style 
      if (((IDropConfigForm)ctrl).Resizeable==true)
        FormBorderStyle = FormBorderStyle.Sizable;
      else
        FormBorderStyle = FormBorderStyle.FixedSingle;
    }

    private void DropConfigFormContainer_ConfigSaved(object sender, EventArgs e)
    {
      if (ConfigCtrl.CloseOnSave ==true)
      {
        // DialogResult is set before Close so a ShowDialog caller sees OK.
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    private void DropConfigFormContainer_ConfigCancelled(object sender, EventArgs e)
    {
      // Cancel is also gated on CloseOnSave, so when it is false neither event closes the form.
      if (ConfigCtrl.CloseOnSave == true)
      {
        DialogResult = DialogResult.Cancel;
        Close();
      }
    }
  }
}
