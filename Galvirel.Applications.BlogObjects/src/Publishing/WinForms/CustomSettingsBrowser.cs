/*
 * Hosts an embedded web browser that shows a drop's custom settings page and lets scripts drive
 * it. A 50 ms timer fires once after creation and navigates synchronously to a blank page; the
 * first completed navigation styles the page with system colors and the control font and fills it
 * with InitialHtml. A show script assigned before any navigation completes is held and run on
 * render; otherwise it runs at once. Each script gets the context objects plus this control as
 * SettingsBrowser and the drop's settings as Settings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Galvirel.Applications.BlogObjects.Publishing;

namespace Galvirel.Applications.BlogObjects.Publishing.WinForms
{
  /// <summary>
  /// Summary description for CustomSettingsBrowser.
  /// </summary>
  public class CustomSettingsBrowser : System.Windows.Forms.UserControl
  {
    private AxSHDocVw.AxWebBrowser IE;

    /// <summary>
    /// Body markup inserted on the first completed navigation; it must be changed before then to
    /// take effect.
    /// </summary>
    public string InitialHtml = @"<h5>No Settings Configured</h5>
<p>This drop has no custom settings.</p><p>(Developers: Custom settings are achieved with the <b>ShowConfigUI</b> and <b>SaveConfigUI</b> scripts by automating the <b>SettingsBrowser</b> WebBrowser control object.)</p>";

    private System.Windows.Forms.Timer BrowserNavStartTimeout;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Makes the timer's startup navigation happen only once.
    /// </summary>
    private bool bInit = false;
    /// <summary>
    /// Ensures the page styling and InitialHtml are applied only on the first completed navigation.
    /// </summary>
    private bool bReInit = false;
    /// <summary>
    /// Set by every completed navigation; decides whether ShowScript runs at once or is deferred.
    /// </summary>
    private bool Rendered = false;

    Script showScript = null;
    Script saveScript = null;

    public Blog Blog = null;
    /// <summary>
    /// ExecScript reads Drop.Settings, so Drop needs to be set before a script runs; otherwise the
    /// exception goes to ExecScript's error handling.
    /// </summary>
    public Drop Drop = null;
    public Article Article = null;
    public Hashtable OtherScriptObjects = null;

    /// <summary>
    /// Marks a show script assigned before rendering, to run once on the next completed navigation.
    /// </summary>
    bool RunOnRender = false;
    public CustomSettingsBrowser()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      try
      {
        if( disposing )
        {
          if(components != null)
          {
            components.Dispose();
          }
        }
        // Inside the try with an empty catch, so failures while hiding the browser or disposing
        // are swallowed.
        IE.Visible = false;
        IE =null;
        base.Dispose( disposing );
      }
      catch {}
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomSettingsBrowser));
      this.IE = new AxSHDocVw.AxWebBrowser();
      this.BrowserNavStartTimeout = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.IE)).BeginInit();
      this.SuspendLayout();
      // 
      // IE
      // 
      this.IE.Dock = System.Windows.Forms.DockStyle.Fill;
      this.IE.Enabled = true;
      this.IE.Location = new System.Drawing.Point(0, 0);
      this.IE.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("IE.OcxState")));
      this.IE.Size = new System.Drawing.Size(400, 328);
      this.IE.TabIndex = 0;
      this.IE.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.IE_NavigateComplete2);
      // 
      // BrowserNavStartTimeout
      // 
      this.BrowserNavStartTimeout.Enabled = true;
      this.BrowserNavStartTimeout.Interval = 50;
      this.BrowserNavStartTimeout.Tick += new System.EventHandler(this.BrowserNavStartTimeout_Tick);
      // 
      // CustomSettingsBrowser
      // 
      this.Controls.Add(this.IE);
      this.Name = "CustomSettingsBrowser";
      this.Size = new System.Drawing.Size(400, 328);
      ((System.ComponentModel.ISupportInitialize)(this.IE)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    private void BrowserNavStartTimeout_Tick(object sender, System.EventArgs e)
    {
      // Disabled first so the tick acts once; later ticks from Navigate's re-enabling return early
      // because bInit is already set.
      BrowserNavStartTimeout.Enabled = false;
      if (bInit)
        return;

      bInit = true;
      string destination = "about:blank";
      Navigate(destination, true);
    }

    public void Navigate(string destination, bool synchronous)
    {
      // Flags 0 and empty strings are passed for the target frame, post data and headers.
      object flags = 0; 
      object nothing = "";
      IE.Navigate(destination,ref flags,ref nothing,ref nothing,ref nothing);
      if (synchronous)
      {
        BrowserNavStartTimeout.Enabled = true;
        // Waits until the browser is busy or the 50 ms timer runs out, then until it is idle
        // again; this pumps the message loop without UI. Mono raises no Tick while the timer's own
        // handler runs (the first navigation starts there), so the 50 ms are also timed here.
        DateTime navStartTimeout = DateTime.Now.AddMilliseconds(BrowserNavStartTimeout.Interval);
        while ((IE.Busy) || ((!IE.Busy) && (BrowserNavStartTimeout.Enabled) && (DateTime.Now < navStartTimeout)))
        {
          // With Windows UI, DoEvents can deliver the timer's Tick, whose handler disables the
          // timer and so ends the first wait; otherwise the loop only yields.
          if (Globals.WindowsUI)
            System.Windows.Forms.Application.DoEvents();
          Thread.Sleep(0);
        }
        // Then waits while the browser is busy. An idle browser ends the wait whether or not
        // its form is shown; waiting on a shown form would last until the form hides.
        while (IE.Busy)
        {
          if (Globals.WindowsUI)
            System.Windows.Forms.Application.DoEvents();
          Thread.Sleep(0);
        }

      }

    }

    private void IE_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
    {
      // Set on every completed navigation, not only the first.
      Rendered = true;
      if (!bReInit)
      {
        bReInit = true;

        // Initialize the control with the chosen theme
        // (use the current color and font scheme)
        Document.body.style.backgroundColor = ColorTranslator.ToHtml(SystemColors.Control);
        Document.body.style.color = ColorTranslator.ToHtml(SystemColors.ControlText);
        Document.body.style.fontFamily = this.Font.Name;
        // The point size is truncated, so an 8.25 pt font becomes "8pt".
        Document.body.style.fontSize = ((int)this.Font.SizeInPoints).ToString()+"pt";
        Document.body.style.border = "none";
        Document.body.setAttribute("scroll", "auto", 0);
        string html = InitialHtml;
        Document.body.innerHTML = html;
    
      }

      // A deferred show script runs once, then the flag is cleared.
      if (RunOnRender == true)
      {
        RunOnRender = false;
        ExecScript(ShowScript);
      }
    }

    public void ExecScript(Script script)
    {
      // A null script is ignored.
      if (script == null)
        return;

      try
      {
        // After the control is reset with the context objects, two more names are added for the
        // script to use.
        Util.ResetScriptControl(script.ScriptControl, script.Language, Blog, Drop, Article, null, HashtableToDicArray(OtherScriptObjects));
        script.ScriptControl.AddObject("SettingsBrowser", this,false);
        script.ScriptControl.AddObject("Settings", Drop.Settings, false);
        script.Execute();
      }
      catch (Exception ex)
      {
        // Errors appear in a message box when there is a Windows UI; otherwise they are thrown on
        // to the caller.
        if (Globals.WindowsUI)
          System.Windows.Forms.MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
        else
          throw ex;
      }

    }



    public void Navigate(string destination)
    {
      // Returns without waiting for the page to load.
      Navigate(destination, false);
    }

    public mshtml.HTMLDocument Document
    {
      get 
      {
        // Cast of the browser's current document; only meaningful once a navigation has completed.
        return (mshtml.HTMLDocument)IE.Document; 
      }
    }

    public AxSHDocVw.AxWebBrowser Browser
    {
      get { return IE; }
    }

    public Script ShowScript
    {
      set 
      {
        showScript = value;
        // Runs immediately once rendered, otherwise defers to the next completed navigation;
        // assigning null after rendering does nothing.
        if (Rendered == true)
          ExecScript(showScript);
        else 
          RunOnRender = true;
      }
      get 
      {
        return showScript; 
      }
    }

    public Script SaveScript
    {
      // Only stored; nothing here runs the save script.
      set { saveScript = value;}
      get {return saveScript;}
    }

    private DictionaryEntry[] HashtableToDicArray(Hashtable ht)
    {
      // A null table gives null; an empty table gives an empty array.
      if (ht == null)
        return null;

      ArrayList arr = new ArrayList();
      IDictionaryEnumerator e = ht.GetEnumerator();
      // Entries are copied in the table's enumeration order.
      for (int i = 0; i < ht.Count; i ++)
      {
        e.MoveNext();
        arr.Add(new DictionaryEntry(e.Key,e.Value));
      }
      return (DictionaryEntry[])arr.ToArray(typeof(DictionaryEntry));
    }
  }
}
