/*
 * Speaks NNTP over a single TCP connection: Connect reads the server greeting and records whether
 * posting is allowed, then each command is written as one line and its status reply is checked by
 * its leading code. SelectGroup must succeed before any header or article download, because it
 * stores the group and article range that those methods check and use. Multi-line replies are read
 * until a line holding a single dot, and an event is raised as each header or article line
 * arrives. A static counter shared by all instances tracks open connections and reports every
 * change through a static event.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Collections;
using static Galvirel.Applications.BlogObjects.Util;

namespace Galvirel.Applications.BlogObjects.Publishing.ConnectionClients
{
  /// <summary>
  /// Summary description for NntpClient.
  /// </summary>
  public class NntpClient
  {
    #region variables

    /// <summary>
    /// Shared by every instance; Connect raises it, while Disconnect and the finalizer lower it.
    /// </summary>
    static private int m_iConnectionCount = 0;
    /// <summary>
    /// Milliseconds, copied to the socket's receive timeout only inside Connect, so changing it
    /// later has no effect on a connection that is already open.
    /// </summary>
    private int Timeout;

    /// <summary>
    /// Set from the greeting code in Connect and cleared by SetInvalidGroup, so a failed GROUP
    /// command also makes IsPostingAllowed report false.
    /// </summary>
    private bool PostingIsAllowed;

    //client connections
    private TcpClient Connection;

    //group variables
    private string CurrentGroup;
    /// <summary>
    /// Filled from the last successful GROUP reply; all three hold -1 while no group is selected.
    /// </summary>
    private int m_FirstMessage;
    private int m_LastMessage;
    private int m_EstimatedMessageCount;

     
    #endregion

    #region events
    public event NntpLogEventHandler LogEvent;
    static public event OnConnectionCountChangeDelegate OnConnectionCountChange;
    public event OnDownloadHeaderDelegate OnDownloadHeaderEvent;
    public event OnDownloadArticleLineDelegate OnDownloadArticleLineEvent;
    #endregion

    #region structures
    [Serializable]
    public struct ArticleHeader
    {
      /// <summary>
      /// Holds the article number field of the XOVER line as text.
      /// </summary>
      public string ArticleId;
      public string Subject;
      public string From;
      public string DateString;
      public string MessageId;
      public string References;
      /// <summary>
      /// ByteCount and LineCount stay 0 when the overview line lacks numeric values for those
      /// fields.
      /// </summary>
      public int ByteCount;
      public int LineCount;
    }
    #endregion
    #region unsorted
    /// <summary>
    /// resets the value's for the current group
    /// </summary>
    protected void SetInvalidGroup()
    {
      // -1 marks an unknown range; this runs from the constructor and from every failed
      // SelectGroup.
      m_FirstMessage = -1;
      m_LastMessage = -1;
      m_EstimatedMessageCount = -1;
      CurrentGroup = "";
      PostingIsAllowed = false;
    }

    /// <summary>
    /// A group counts as selected exactly when CurrentGroup is non-empty, which SelectGroup sets
    /// only after a 211 reply.
    /// </summary>
    protected bool IsGroupValid()
    {
      if (CurrentGroup == "")
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// indicates whether or not posting to the server is allowed
    /// </summary>
    public bool IsPostingAllowed
    {
      get
      {
        return PostingIsAllowed;
      }
    }

    /// <summary>
    /// gets or sets the timeout (ms)
    /// </summary>
    public int ConnectionTimeout
    {
      get
      {
        return Timeout;
      }
      set
      {
        Timeout = value;
      }
    }

    bool m_bConnected = false;
    /// <summary>
    /// indicates whether or not there is an active connection to a Nntp server
    /// </summary>
    public bool IsConnected
    {
      get { return m_bConnected; }
    }


    #endregion

    /// <summary>
    /// constructor
    /// </summary>
    public NntpClient()
    {
      // 30000 ms is 30 seconds.
      Timeout = 30000;
      SetInvalidGroup();

    }
    public void Connect(string Address)
    {
      // 119 is the standard NNTP port.
      this.Connect(Address, 119);
    }

    static public int NumberOfConnections
    {
      get
      {
        return m_iConnectionCount;
      }
    }

    /// <summary>
    /// Clamped at zero so an extra Disconnect cannot drive the count negative.
    /// </summary>
    static protected void DecreaseConnectionCount()
    {
      m_iConnectionCount--;
      if (m_iConnectionCount < 0)
      {
        m_iConnectionCount = 0;
      }
      // Handlers run synchronously on the calling thread and receive the new count.
      if (OnConnectionCountChange != null)
        OnConnectionCountChange(m_iConnectionCount);
    }

    static protected void IncreaseConnectionCount()
    {
      m_iConnectionCount++;
      if (OnConnectionCountChange != null)
        OnConnectionCountChange(m_iConnectionCount);
    }

    public void Connect(string Address, int Port)
    {
      Log("connecting...");
      //connect to the server
      Connection = new TcpClient(Address, Port);
      // Applies to every later ReadLine on this connection: a reply slower than Timeout makes the
      // read throw.
      Connection.ReceiveTimeout = Timeout;

      NetworkStream NS = Connection.GetStream();

      StreamReader reader = new StreamReader(NS);
      

      //Recieve socket initial connect response
      string strRetCode = reader.ReadLine();
      // Any greeting not starting with 2 throws before IsConnected is set or the counter is
      // raised.
      if (!strRetCode.StartsWith("2"))
      {
        throw new Exception("Unexpected server response.  " + strRetCode);
      }
      //this connection is accepted
      
      if (strRetCode.StartsWith("200"))
      {
        // 200 means posting is allowed and 201 means it is not; any other 2xx code leaves the flag
        // as it was.
        PostingIsAllowed = true;
      }
      if (strRetCode.StartsWith("201"))
      {
        PostingIsAllowed = false;
      }
      m_bConnected = true;
      IncreaseConnectionCount();
      Log("connected (" + NumberOfConnections + " connections)");
    }

    public void Disconnect()
    {
      // QUIT is sent and the server's reply is logged; if anything fails, the error is logged and
      // a plain close is still attempted, with its own error only logged.
      try
      {
        NetworkStream NS = Connection.GetStream();
        StreamWriter writer = new StreamWriter(NS);
        StreamReader reader = new StreamReader(NS);
        writer.AutoFlush = true;
        //send quit command
        writer.WriteLine("QUIT");
        Log("disconnecting... " + reader.ReadLine());
        //close connection
        Connection.Close();
      }
      catch(Exception e)
      {
        Log(e.Message);
        try
        {
          Connection.Close();
        }
        catch(Exception e2)
        {
          Log (e2.Message);
        }
      }
      // Reached whether or not QUIT succeeded, so each call lowers the count once; the clamp keeps
      // repeated calls from going below zero.
      m_bConnected = false;
      DecreaseConnectionCount();
      Log("disconnected (" + NumberOfConnections + " connections)");
    }

    /// <summary>
    /// Two-step login: a 381 reply to the user name asks for the password, and a 281 reply to the
    /// password confirms it; any other reply at either step is written to the console and thrown.
    /// </summary>
    public void AuthenticateUser(string Username, string Password)
    {
      NetworkStream NS = Connection.GetStream();

      StreamReader reader = new StreamReader(NS);
      StreamWriter writer = new StreamWriter(NS);
      writer.AutoFlush = true;
      writer.WriteLine("AUTHINFO USER " + Username);
      string response = reader.ReadLine();
      if (response.StartsWith("381"))
      {
        //send the password
        writer.WriteLine("AUTHINFO PASS " + Password);
        response = reader.ReadLine();
        if (response.StartsWith("281"))
        {
          Log("User authenticated.");
          return;
        }
        else
        {
          System.Console.WriteLine("Unable to authenticate user.  " + response);
          throw new Exception("Unable to authenticate user.  " + response);
        }
      }
      else
      {
        System.Console.WriteLine("Unable to authenticate user.  " + response);
        throw new Exception("Unable to authenticate user.  " + response);
      }
     
    }

    /// <summary>
    /// Returns the estimated article count from the GROUP reply and hands back the first and last
    /// article numbers; failures throw as in SelectGroup.
    /// </summary>
    public int SelectGroup(string group, out int FirstMessage, out int LastMessage)
    {
      SelectGroup(group);
      FirstMessage = m_FirstMessage;
      LastMessage = m_LastMessage;
      return m_EstimatedMessageCount;
    }

    public void SelectGroup(string group)
    {
      NetworkStream NS = Connection.GetStream();

      StreamReader reader = new StreamReader(NS);
      StreamWriter writer = new StreamWriter(NS);
      writer.AutoFlush = true;
      writer.WriteLine("GROUP " + group);
      string response = reader.ReadLine();
      // Example: "211 1234 3000 4233 misc.test" splits on spaces into count 1234, first 3000 and
      // last 4233; the requested name, not the one in the reply, is stored.
      if (response.StartsWith("211"))
      {   
        string[] responseparts;
        responseparts = response.Split(' ');
        m_EstimatedMessageCount = System.Convert.ToInt32(responseparts[1]);
        m_FirstMessage = System.Convert.ToInt32(responseparts[2]);
        m_LastMessage = System.Convert.ToInt32(responseparts[3]);
        CurrentGroup = group;
      }
      else
      { 
        // Group state is cleared before throwing, so later downloads fail with a no-group error
        // instead of using the previous group's range.
        SetInvalidGroup();
        if (response.StartsWith("411"))
        {
          throw new Exception("No such group.  " + response);
        }
        else
        {
          throw new Exception("Unexpected response.  Expected:  211.  Received : " + response);
        }
      }
    }

    public delegate void OnDownloadHeaderDelegate (object Sender, ArticleHeader Header);

    /// <summary>
    /// Download all the headers of the articles in a newsgroup.
    /// </summary>
    /// <returns>an array of all the headers</returns>
    public ArticleHeader[] DownloadHeaders()
    {
      //validate the currently selected group
      if (!IsGroupValid())
      {
        throw new Exception("No group selected");
      }
      // Requests the whole range from the last GROUP reply.
      return DownloadHeaders(m_FirstMessage, m_LastMessage);
    }

    public ArticleHeader[] DownloadHeaders(int FirstMessage, int LastMessage)
    {
      // Example: range 3000 to 4233 gives "XOVER 3000-4233".
      string XOVERCommand = "XOVER " + FirstMessage + "-" + LastMessage;
      return DownloadHeaders(XOVERCommand);
    }
    /// <summary>
    /// Sends the caller's command unchanged but still requires a selected group.
    /// </summary>
    public ArticleHeader[] DownloadHeaders(string XOVERCommand)
    {
      //validate the currently selected group
      if (!IsGroupValid())
      {
        throw new Exception("No group has been selected!");
      }

      NetworkStream NS = Connection.GetStream();

      StreamReader reader = new StreamReader(NS);
      StreamWriter writer = new StreamWriter(NS);
      writer.AutoFlush = true;

      ArrayList Headers = new ArrayList();

      writer.WriteLine(XOVERCommand);
      string response = reader.ReadLine();
      // 224 means an overview listing follows; any other code throws without reading further.
      if (response.StartsWith("224"))
      {

        //loop through responses until we hit a '.' line (or EOF)
        bool bEOF = false;
        do
        {
          string strHeader = reader.ReadLine();
          if (strHeader == ".")
          {
            bEOF = true;
            continue;
          }
          else
          {
            //returns: 
            //[0] number 
            //[1] Subject 
            //[2] From 
            //[3] Date 
            //[4] Message-id 
            //[5] References 
            //[6] Bytes 
            //[7] Index

            string[] headerParts = strHeader.Split('\t');
            // Fields 0 to 5 are indexed directly, so a line with fewer than six tab-separated
            // fields throws and ends the download; only the byte and line counts are guarded.
            ArticleHeader header = new ArticleHeader();
            header.ArticleId = headerParts[0];
            header.Subject = headerParts[1];
            header.From = headerParts[2];
            header.DateString = headerParts[3];
            header.MessageId = headerParts[4];
            header.References = headerParts[5];
            try
            {
              header.ByteCount = System.Convert.ToInt32(headerParts[6]);
              header.LineCount = System.Convert.ToInt32(headerParts[7]);
            }
            catch (Exception)
            { }
            // The header is added to the list before the event fires, once per header, on the
            // calling thread.
            Headers.Add(header);
            if (OnDownloadHeaderEvent != null)
              OnDownloadHeaderEvent(this, header);
          }
        } while (!bEOF);

        // An empty listing gives a zero-length array.
        return (ArticleHeader[])Headers.ToArray(typeof(ArticleHeader));
      }
      else
      {
        throw new Exception("Unable to download headers");
      }
    }

    public delegate void OnDownloadArticleLineDelegate(object Sender, string Line);

    public string DownloadArticleBody(string ArticleID)
    {
      // Expected codes: 222 for a body, 220 for a whole article, 221 for headers only.
      return RetrieveMessage("BODY " + ArticleID, "222");
    }

    public string DownloadEntireArticle(string ArticleID)
    {
      return RetrieveMessage("ARTICLE " + ArticleID, "220");
    }

    public string DownloadArticleHeader(string ArticleID)
    {
      return RetrieveMessage("HEAD " + ArticleID, "221");
    }

    /// <summary>
    /// Shared by the three download methods: sends the command, requires a reply starting with the
    /// expected code, and returns every following line joined with CRLF, raising a per-line event.
    /// </summary>
    protected string RetrieveMessage(string RetrieveCommand, string ExpectedResponse)
    {
      //validate the currently selected group
      if (!IsGroupValid())
      {
        throw new Exception("No group has been selected!");
      }

      NetworkStream NS = Connection.GetStream();

      // ISO-8859-1 maps each byte to one character, so 8-bit article text is read without decoding
      // errors.
      StreamReader reader = new StreamReader(NS, Encoding.GetEncoding("iso-8859-1"));
      StreamWriter writer = new StreamWriter(NS);
      writer.AutoFlush = true;

      writer.WriteLine(RetrieveCommand);
     
      string response = reader.ReadLine();
      if (response.StartsWith(ExpectedResponse))
      {
        bool bEOF = false;
        // 100000 only presizes the buffer; longer articles still grow it.
        StringBuilder sb = new StringBuilder(100000);
        do
        {
          string message = reader.ReadLine();
          if (message == ".")
          {
            bEOF = true;
            continue;
          }
          else
          {
            // Added this so any dot that starts a line is read correctly
            if (message.StartsWith(".."))
            {
              message = message.Remove(0, 1);
            }
            sb.Append(message);
            // Every line gets CRLF, including the last one.
            sb.Append("\r\n");
            if (OnDownloadArticleLineEvent != null)
              OnDownloadArticleLineEvent(this,message);
          }
        } while (!bEOF);
        return sb.ToString();
      }
      else
      {
        // The exception message is the server's raw status line.
        throw new Exception(response);
      }
    }


    /// <summary>
    /// destructor
    /// </summary>
    ~NntpClient()
    {
      // If Disconnect was never called, only the shared count is adjusted; no network I/O or
      // events run on the finalizer thread.
      if (m_bConnected)
      {
        m_bConnected = false;
        // Clamped like DecreaseConnectionCount.
        if (m_iConnectionCount > 0)
          m_iConnectionCount--;
      }
    }


    protected void Log(string message, string function, LogLevel logLevel, LogEventSeverity logEventSeverity)
    {
      // Nothing is logged when no handler is attached.
      if (LogEvent != null)
        LogEvent(this, new LogEventArgs(message, function, logLevel, logEventSeverity));
    }

    protected void Log(string message, string function)
    {
      Log(message, function, LogLevel.UserDetail, LogEventSeverity.Info);
    }

    protected void Log(string message)
    {
      // Uses an empty function name, UserDetail level and Info severity.
      Log(message, "", LogLevel.UserDetail, LogEventSeverity.Info);
    }

    public delegate void NntpLogEventHandler(object sender, LogEventArgs e);

    public delegate void OnConnectionCountChangeDelegate(int NewCount);

  }
}
