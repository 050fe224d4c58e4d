using System;
using System.Xml;
using System.Collections;
using System.Text;
using System.Xml.XPath;
using System.Web;
using Galvirel;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Threading;
using Microsoft.VisualBasic;
using Globals = Galvirel.Applications.BlogObjects.Globals;	

namespace Galvirel.Applications.BlogObjects
{
  /// <summary>
  /// Represents a single blog entry in memory, and is the object used for storing blog entry data. 
  /// </summary>
  public class Article
  {
    public delegate void ArticleEventHandler(object sender, ArticleEventArgs e);

    public class ArticleEventArgs : System.EventArgs
    {
      public Article Article;
      public bool Handled = false;

      public ArticleEventArgs( Article art)
      {
        Article = art;
        Handled = true;
      }
      public ArticleEventArgs( Article art, bool handled) : this (art)
      {
        Handled = handled;
      }
    }

    #region Events and handlers for event forwarding

    public event StringModifiedEventHandler SettingChanged;
    public event System.EventHandler DeletedStateChanged;
    public event ElementModifiedEventHandler Changed;
    public event ObjectChangeEventHandler ID_Reset;
    public event System.EventHandler ReadStateChanged;

    public event System.EventHandler PublishStarted;
    public event StatusUpdateEventHandler PublishProgress;
    public event Drop.PublishResultsEventHandler PublishStopped;
    
    public event Drop.PublishEventHandler DropPublishStarted;
    public event StatusUpdateEventHandler DropPublishProgress;
    public event Drop.PublishResultsEventHandler DropPublishStopped;
    public event Drop.DropLogEventHandler DropLogEvent;

    public event System.EventHandler PublishedStateChanged;

    public event CredentialsRequestedEventHandler DropCredentialsRequested;

    public enum BodyTextEncoding
    {
      HTML,
      ASCIIText,
    }

    #endregion    

    protected XmlNode InnerArticleNode;
    private Blog oBlog;
    private ArticleDropReferenceList _dropRefs = null;

    #region Constructors and event forwarding

    public Article()
    {
      oBlog = new Blog();
      InnerArticleNode = oBlog.CreateArticle().ArticleNode;
      this.Settings.SettingChanged += new StringModifiedEventHandler(this.Settings_OnChanged);
    }
    
    internal Article(Blog blog, XmlNode articleNode)
    {
      InnerArticleNode = articleNode;
      oBlog = blog;
      this.Settings.SettingChanged += new StringModifiedEventHandler(this.Settings_OnChanged);
      this.Changed += new ElementModifiedEventHandler(this.RaiseChangedEvent);
      this.DropReferences.ReferenceRemoved += new ArticleDropReferenceList.ArticleDropReferenceRemovedEventHandler(DropReferences_ReferenceRemoved);
    }

    #endregion

    #region Event triggering

    // event triggering
    private void RaiseChangedEvent(object sender, ElementModifiedEventArgs e)
    {
      this.OwnerBlog.RaiseArticleChanged(this, e.ElementName, e.Element);
    }

    private void Settings_OnChanged(object sender, StringModifiedEventArgs e)
    {
      if (SettingChanged != null)
      {
        SettingChanged(this, e);
      }
      this.OwnerBlog.RaiseArticleSettingChanged(this, e);
    }

    #endregion

    #region Basic structured parts

    public XmlNode ArticleNode {
      get
      {
        return InnerArticleNode;
      }
    }

    #region Equals/GetHashCode/== 

    /// <summary>
    /// Two articles are equal when they wrap the same XML node, even if they are different Article
    /// objects. Null compares equal only to null.
    /// </summary>
    public static bool operator ==( Article a, Article b)
    {
      if ((object)a != null && (object)b != null)
      {
        return a.ArticleNode == b.ArticleNode;
      }
      else
      {
        return object.ReferenceEquals(a, b);
      }
    }

    public static bool operator !=( Article a, Article b)
    {
      if ((object)a != null && (object)b != null)
      {
        return a.ArticleNode != b.ArticleNode;
      }
      else
      {
        return !object.ReferenceEquals(a, b);
      }
    }

    /// <summary>
    /// Equals and GetHashCode keep reference identity, so they can disagree with == for two
    /// wrappers around the same node.
    /// </summary>
    public override bool Equals(object obj)
    {
      return base.Equals (obj);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode ();
    }

    #endregion

    /// <summary>
    /// Reading this creates an empty "ahead" element as the first child of the article when it is
    /// missing, so even a read changes the document.
    /// </summary>
    protected internal XmlNode HeadNode
    {
      get
      {
        if (ArticleNode != null)
        {
          if (ArticleNode.SelectSingleNode("ahead") != null)
          {
            return ArticleNode.SelectSingleNode("ahead");
          }
          else
          {
            XmlElement newNode = ArticleNode.OwnerDocument.CreateElement("ahead");
            ArticleNode.PrependChild(newNode);
            return newNode;
          }
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Also creates the "categories" element under the head when it is missing.
    /// </summary>
    protected internal XmlNode CategoriesNode
    {
      get
      {
        if (HeadNode != null)
        {
          if (HeadNode.SelectSingleNode("categories") != null)
          {
            return HeadNode.SelectSingleNode("categories");
          }
          else
          {
            XmlElement newNode = HeadNode.OwnerDocument.CreateElement("categories");
            HeadNode.AppendChild(newNode);
            return newNode;
          }
        }
        return null;
      }
    }

    public Blog OwnerBlog
    {
      get
      {
        return oBlog;
      }
    }

    public ArticleDropReferenceList DropReferences
    {
      get
      {
        if (_dropRefs == null)
        {
          _dropRefs = new ArticleDropReferenceList(this, HeadNode);
        }
        return _dropRefs;
      }
    }

    /// <summary>
    /// The new "ap" element is appended under the head node, and only its dropId attribute is set.
    /// </summary>
    public ArticleDropReference CreateDropReference(Drop drop)
    {
      XmlElement newNode = this.ArticleNode.OwnerDocument.CreateElement("ap");
      XmlUtil.SetXmlAttribute(newNode, "dropId", drop.Id);
      this.HeadNode.AppendChild(newNode);
      return new ArticleDropReference(this, newNode);
    }

    #endregion

    #region Basic properties

    /// <summary>
    /// Gets or sets the unique identifier of the Article. 
    /// </summary>
    /// <remarks>
    /// Setting this value while LockId is true throws an exception. 
    /// </remarks>
    public string Id
    {
      get
      {
        // A blank id is replaced on first read by assigning an empty id, which the setter turns
        // into a generated one. Reading Id can therefore change the document and throw if LockId
        // is set.
        if (Settings["id"].Trim() == "")
          this.Id = "";
        return Settings["id"];
      }
      set
      {
        if (this.LockId)
          throw new System.Exception("Cannot change article Id when LockId is set to true.");
        string oldVal = Settings["id"];
        string newVal = value;

        // The duplicate check runs before the null check. Assigning the article's current id to
        // itself is allowed.
        if (this.OwnerBlog.Articles[newVal] != null && newVal != Settings["id"])
        {
          throw new System.Exception("Invalid article ID: ID exists in list.");
        }
        if (newVal == null)
        {
          throw new System.Exception("Cannot assign null to setting value.");
        }
        // Keeps generating ids from the title, or from "ARTICLE" when the title is blank, until
        // the result is non-blank and unused in the owner blog.
        while (newVal.Trim() == "" || this.OwnerBlog.Articles[newVal] != null)
        {
          if (this.Title.Trim() != "")
          {
            newVal = Util.CreateId(this.Title);
          }
          else
          {
            newVal = Util.CreateId("ARTICLE");
          }
        }

        // ID_Reset is raised with the old and new values before the setting is stored, so handlers
        // still see the old id on the article.
        if (ID_Reset != null)
        {
          ID_Reset(this, new ObjectChangeEventArgs(oldVal, newVal));
        }
        Settings["id"] = newVal;
      }
    }

    public string Title
    {
      get
      {
        string ret = "";

        // A "title" element under the head takes precedence over an older title attribute on the
        // article node.
        if (ArticleNode.Attributes["title"] != null)
        {
          ret = ArticleNode.Attributes["title"].Value;
        }

        if (XmlUtil.NodesExist(this.HeadNode, "title"))
        {
          ret = this.HeadNode.SelectSingleNode("title").InnerText;
        }

        return ret;
      }
      set
      {
        StringBuilder newVal = new StringBuilder();
        newVal.Append(value);
        // The title attribute is dropped on every set, so after a set the title lives only in the
        // head element.
        if (this.ArticleNode.Attributes["title"] != null)
        {
          this.ArticleNode.Attributes.Remove(this.ArticleNode.Attributes["title"]);
        }
        if (XmlUtil.NodesExist(this.HeadNode, "title"))
        {
          if (this.Changed != null)
          {
            this.Changed(this, new ElementModifiedEventArgs("Title", "Modified", newVal));
          }
          XmlNode columnTag = this.HeadNode.SelectSingleNode("title");
          columnTag.InnerText = newVal.ToString();
        }
        else
        {
          if (this.Changed != null)
          {
            this.Changed(this, new ElementModifiedEventArgs("Title", "Created", newVal));
          }
          XmlNode newColumnTag = this.HeadNode.OwnerDocument.CreateElement("title");
          newColumnTag.InnerText = newVal.ToString();
          // A new title element is placed first in the head.
          this.HeadNode.PrependChild(newColumnTag);
        }
        // Changed is raised twice per set: once before the write with the StringBuilder, and once
        // here with the plain string.
        if (this.Changed != null)
        {
          this.Changed(this, new ElementModifiedEventArgs("Title", "Modified", value));
        }
      }
    }

    #region Description

    /// <summary>
    /// While this is false, Description reads and writes an in-memory value or the body and never
    /// touches the XML.
    /// </summary>
    public bool UseSummaryDescription {
      get 
      {
        return MiscUtil.CBln(Settings["UseSummaryDescription"]);
      }
      set
      {
        Settings["UseSummaryDescription"] = value.ToString();
        // Switching to summary mode writes any description kept in memory into the XML and then
        // forgets it.
        if (value == true && _memDescription != null)
        {
          // still have a memDescription stored.
          // set description to whatever it is and clear memory altogether.
          this.Description = _memDescription;
          _memDescription = null;
        }
      }
    }

    private string _memDescription = null;

    public string Description {
      get 
      {
        // In summary mode, a description element under the head overrides the description
        // attribute.
        if (UseSummaryDescription) 
        {
          string ret = "";

          if (ArticleNode.Attributes["description"] != null)
          {
            ret = ArticleNode.Attributes["description"].Value;
          }

          if (XmlUtil.NodesExist(this.HeadNode, "description"))
          {
            return this.HeadNode.SelectSingleNode("description").InnerText;
          }
          else
          {
            return ret;
          }
        }
        else
        {
          { 
            if (_memDescription != null)
            {
              return _memDescription;
            }
            else
            {
              // With no stored summary and none in memory, the description is the full body.
              return this.Body;
            }
          }
        }
      }
      set
        
      { 
        if (!UseSummaryDescription)
        {
          // store _memDesription
          _memDescription = value;
          // Outside summary mode the value is kept only in memory and is lost when the object goes
          // away, unless UseSummaryDescription is set to true first.
          return;
        }
        StringBuilder newVal = new StringBuilder();
        newVal.Append(value);
        if (ArticleNode.Attributes["description"] != null)
        {
          ArticleNode.Attributes.Remove(ArticleNode.Attributes["description"]);
        }

        if (XmlUtil.NodesExist(HeadNode, "description"))
        {
          if (Changed != null)
          {
            Changed(this, new ElementModifiedEventArgs("Description", "Modified", newVal));
          }
          XmlNode columnTag = HeadNode.SelectSingleNode("description");
          columnTag.InnerText = newVal.ToString();
        }
        else
        {
          if (Changed != null)
          {
            Changed(this, new ElementModifiedEventArgs("Description", "Created", newVal));
          }
          XmlNode newColumnTag = HeadNode.OwnerDocument.CreateElement("description");
          newColumnTag.InnerText = newVal.ToString();
          HeadNode.AppendChild(newColumnTag);
        }
      }
    }

    #endregion

    private SettingsList InnerSettingsCollection = null;
    public SettingsList Settings
    {
      get
      {
        // Created lazily over the article node's attributes, so most settings are stored as XML
        // attributes of the article.
        if (InnerSettingsCollection == null && ArticleNode != null)
        {
          InnerSettingsCollection = new SettingsList(ArticleNode.Attributes, ArticleNode.OwnerDocument);
        }
        return InnerSettingsCollection;
      }
      set
      {
        InnerSettingsCollection = value;
      }
    }

    public string Language
    {
      get
      {
        return Settings["language"];
      }
      set
      {
        Settings["language"] = value;
      }
    }

    public void SetSetting(DescribedString ds)
    {
      this.Settings[ds.Name] = ds.Value;
    }

    public void SetSetting(string name, string value)
    {
      this.Settings[name] = value;
    }

    public string GetSetting(string name)
    {
      return this.Settings[name];
    }

    public object Eval(string expression)
    {
      return Util.Eval(expression, true, OwnerBlog, null, this, null);
    }

    #region Body

    /// <summary>
    /// Attempts to return the text contents of the Article body in a formatted way. Not guaranteed to preserve text, as it strips new lines, etc..
    /// </summary>
    /// <returns>String containing the body text contents.</returns>
    public string BodyText
    {
      get
      {
        string htmlText = Util.HtmlToText(this.Body);
        // Carriage returns are dropped and line feeds become spaces, so the text comes out as a
        // single line.
        string urlDecodedText = htmlText.Replace("\r", "").Replace("\n", " ");
        if (urlDecodedText != null)
          return urlDecodedText;
        else
          return "";
      }
    }

    /// <summary>
    /// Assumes the "abody" element exists. A lone CDATA child is returned as its raw value;
    /// anything else returns the concatenated inner text.
    /// </summary>
    private string GetInnerBody()
    {
      XmlNode bodyNode = XmlUtil.GetSubNode(this.ArticleNode, "abody");
      // need to check for cdata section first
      if (bodyNode.ChildNodes.Count == 1 && bodyNode.FirstChild.NodeType == XmlNodeType.CDATA)
      {
        
        XmlCDataSection  data = (XmlCDataSection)bodyNode.FirstChild;
        return data.Value;
      }
      else
        return bodyNode.InnerText;

    }


    
    public string Body
    {
      get
      {
        string fileName = XmlUtil.GetXmlAttribute(XmlUtil.GetSubNode(ArticleNode, "abody"), "src");
        // With no src attribute, the default body file path is built from BodyFilesDir and the
        // article Id. Reading Id here can generate one.
        if (fileName == "")
        {
          // unset
          fileName = OwnerBlog.BodyFilesDir + "\\" + Id + ".bdy";
        }
        // An existing body file is read even when separate bodies are turned off, so a stale .bdy
        // file would override the inline body.
        if (this.OwnerBlog.SeperateArticleBodies || System.IO.File.Exists(fileName))
        {
          if (System.IO.File.Exists(fileName))
          {
            // check if an external file is specified.
            System.IO.StreamReader sr = System.IO.File.OpenText(fileName);
            string ret = sr.ReadToEnd();
            sr.Close();
            return ret;
          }
          else
          {
            // no: simply return body from xml
            return this.GetInnerBody();
          }
        }
        else
        {
          return this.GetInnerBody();
        }
      }

      set
      {
        // check if we want to store body on the disk
        if (this.OwnerBlog.SeperateArticleBodies == true)
        {
          XmlNode bodyNode = XmlUtil.GetSubNode(this.ArticleNode, "abody");
          string fileName = XmlUtil.GetXmlAttribute(bodyNode, "src");
          // unset
          if (fileName == "")
          {
            fileName = OwnerBlog.BodyFilesDir + "\\" + Id + ".bdy";
          }
          // clear any inline content; the body goes to the external file
          while (bodyNode.HasChildNodes == true)
          {
            bodyNode.RemoveChild(bodyNode.ChildNodes[0]);
          }
          
          ElementModifiedEventArgs e;

          // The event kind is "Created" only when the body directory did not exist yet, not when
          // the file itself is new.
          if (System.IO.Directory.Exists(OwnerBlog.BodyFilesDir) == false)
          {
            MiscUtil.CreatePath(OwnerBlog.BodyFilesDir);
            e = new ElementModifiedEventArgs("Body", "Created", value);
            try
            {
              // Handler exceptions are swallowed here so that the file write below always happens.
              // The inline branch below lets them propagate.
              if (Changed != null)
              {
                Changed(this, e);
              }
            }
            catch
            {
            }
          }
          else
          {
            e = new ElementModifiedEventArgs("Body", "Modified", value);
            try
            {
              if (Changed != null)
              {
                Changed(this, e);
              }
            }
            catch
            {
            }
          }
          // write off to the external file
          System.IO.StreamWriter writeVal = System.IO.File.CreateText(fileName);
          // The text written is e.Element, so a Changed handler that replaces Element changes what
          // gets stored.
          writeVal.Write((string)e.Element);
          writeVal.Close();

          // The src attribute records the file actually used, so later reads keep finding it if
          // BodyFilesDir or Id changes.
          XmlUtil.SetXmlAttribute(bodyNode, "src", fileName);
        }
        else
        {
          if (XmlUtil.NodesExist(this.ArticleNode, "abody"))
          {
            ElementModifiedEventArgs e = new ElementModifiedEventArgs("Body", "Modified", value);
            if (this.Changed != null)
            {
              this.Changed(this, e);
            }
            XmlNode columnTag = this.ArticleNode.SelectSingleNode("abody");
            columnTag.InnerText = (string)e.Element;
            // Returning to inline storage drops src, but leaves any old body file on disk, which
            // Body's getter still reads when it exists.
            XmlUtil.RemoveXmlAttribute(columnTag, "src");
          }
          else
          {
            ElementModifiedEventArgs e = new ElementModifiedEventArgs("Body", "Created", value);
            if (this.Changed != null)
            {
              this.Changed(this, e);
            }
            XmlNode newColumnTag = this.ArticleNode.OwnerDocument.CreateElement("abody");
            newColumnTag.InnerText = (string)e.Element;
            this.ArticleNode.AppendChild(newColumnTag);
          }
        }
      }
    }

    #endregion

    protected Galvirel.Applications.BlogObjects.Collections.RemoteAttachmentList InnerAttachmentList = null;
    public RemoteAttachmentList Attachments
    {
      get
      {
        if (InnerAttachmentList == null)
        {
          InnerAttachmentList = new RemoteAttachmentList(this);
        }
        return InnerAttachmentList;
      }
    }

    #endregion

    #region Remote syndication

    /// <summary>
    /// Removes the drop reference with the specified drop ID from the saved list.
    /// </summary>
    /// <param name="dropId">The ID of the drop to remove.</param>
    public void RemoveDropReference( string dropId)
    {
      // Removes only the first reference whose Id matches.
      for (int i = 0; i < DropReferences.Count; i++)
      {
        if (DropReferences[i].Id == dropId)
        {
          DropReferences.RemoveAt(i);
          break;
        }
      }
    }

    /// <summary>
    /// Removes the specified drop reference from the saved list.
    /// </summary>
    /// <param name="dropRef">The reference to remove.</param>
    public void RemoveDropReference( ArticleDropReference dropRef)
    {
      DropReferences.Remove(dropRef);
    }


    /// <summary>
    /// Removes the drop reference that refers to the specified drop from the saved list.
    /// </summary>
    /// <param name="drop">The drop to remove.</param>
    public void RemoveDropReference( Drop drop)
    {
      for (int x = 0; x < DropReferences.Count; x++)
      {
        if (DropReferences[x].ReferencedDrop == drop)
        {
          DropReferences.RemoveAt(x);
          break;
        }
      }
    }

    /// <summary>
    /// Gets the specified drop reference.
    /// </summary>
    /// <param name="dropId">Drop token to retrieve the reference for</param>
    /// <returns>May return null if dropId is invalid or reference does not exist.</returns>
    public ArticleDropReference GetDropReference(string dropId)
    {
      return DropReferences[dropId];
    }

    /// <summary>
    /// Use this function to remove the remote post by sending the delPost() method
    /// to the specified drop.
    /// </summary>
    /// <remarks>Attempts to remove to remote post using the specified driver type.</remarks>
    public void RemoveRemotePost(string dropId, bool Republish)
    {
      GetDropReference(dropId).ReferencedDrop.RemoveRemotePost(this, Republish);
    }
    /// <summary>
    /// Use this function to remove the remote post by sending the delPost() method
    /// to the specified drop.
    /// </summary>
    /// <remarks>Attempts to remove to remote post using the specified driver type.</remarks>    
    public void RemoveRemotePost(Drop drop, bool Republish)
    {
      RemoveRemotePost(drop.Id, Republish);
    }

    /// <summary>
    /// Use this function to remove the remote post by sending the delPost() method
    /// to the specified drop.
    /// </summary>
    /// <remarks>Attempts to remove to remote post using the specified driver type.</remarks>
    public void RemoveRemotePost( ArticleDropReference dropRef, bool Republish)
    {
      RemoveRemotePost(dropRef.Id, Republish);
    }

    /// <summary>
    /// Removes ALL remote posts.
    /// </summary>
    /// <param name="Republish">Whether or not to republish all affected drops afterwards.</param>
    /// <remarks>Clears PublishDateString after all drop references have been processed.</remarks>
    public void RemoveRemotePost(bool Republish)
    {
      // Remove every drop ref to start with.

      ArticleDropReferenceList drops = this.DropReferences;

      // Walks backwards because RemoveRemotePost on a drop may remove the reference from this
      // list.
      for (int i = drops.Count - 1; i >= 0; i += -1)
      {
        ArticleDropReference dropRef = drops[i];
        dropRef.ReferencedDrop.RemoveRemotePost(this, Republish);
        // Recollect the drop ref list in case it changed
        drops = this.DropReferences;
      }

      // Cleared after every drop has been processed; removing the last reference clears it too.
      PublishDateString = "";

    }
    
    #endregion   

    #region Authors

    public virtual string Author
    {
      get
      {
        if (ArticleNode.Attributes["author"] == null)
        {
          return OwnerBlog.Author;
        }
        // When all four author fields are blank, the blog's author details are used even though
        // the attribute exists.
        if (Settings["author"] == "" && Settings["authorEmail"] == "" && Settings["authorNickname"] == "" && Settings["authorUrl"] == "")
        {
          return OwnerBlog.Author;
        }
        return Settings["author"];
      }
      set
      {
        Settings["author"] = value;
      }
    }

    public virtual string AuthorNickname
    {
      get
      {
        if (ArticleNode.Attributes["authorNickname"] == null)
        {
          return OwnerBlog.AuthorNickname;
        }
        if (Settings["author"] == "" && Settings["authorEmail"] == "" && Settings["authorNickname"] == "" && Settings["authorUrl"] == "")
        {
          return OwnerBlog.AuthorNickname;
        }
        return Settings["authorNickname"];
      }
      set
      {
        Settings["authorNickname"] = value;
      }
    }

    public virtual string AuthorEmail
    {
      get
      {
        if (ArticleNode.Attributes["authorEmail"] == null)
        {
          return OwnerBlog.AuthorEmail;
        }
        if (Settings["author"] == "" && Settings["authorEmail"] == "" && Settings["authorNickname"] == "" && Settings["authorUrl"] == "")
        {
          return OwnerBlog.AuthorEmail;
        }
        return Settings["authorEmail"];
      }
      set
      {
        Settings["authorEmail"] = value;
      }
    }

    public virtual string AuthorUrl
    {
      get
      {
        if (ArticleNode.Attributes["authorUrl"] == null)
        {
          return OwnerBlog.AuthorUrl;
        }
        // Unlike the other author fields, this does not fall back to the blog when all the author
        // fields are blank.
        return Settings["authorUrl"];
      }
      set
      {
        Settings["authorUrl"] = value;
      }
    }

    #endregion

    public string Category
    {
      get
      {
        return Settings["category"];
      }
      set
      {
        Settings["category"] = value;
      }
    }

    #region Category

    private ArticleCategoryList cats = null;
    public ArticleCategoryList Categories
    {
      get
      {
        if (cats == null)
        {
          cats = new ArticleCategoryList(this.CategoriesNode);
        }
        return cats;
      }
    }
    #endregion

    #region Create Date

    /// <summary>
    /// Determines the time the article was created as retrieved by unparsed string.
    /// </summary>
    public string CreateDateString
    {
      get
      {
        return Settings["createDate"];
      }
      set
      {
        if (Settings["createDate"] != value)
        {
          Settings["createDate"] = value;
          // Changing the stored string invalidates the cached parsed date.
          bCreateDate = false;
        }
      }
    }
    private DateTime dtCreateDate = System.DateTime.Now;
    private bool bCreateDate = false;
    
    /// <summary>
    /// Determines the date and time the article was created as retrieved by datetime object.
    /// </summary>
    public DateTime CreateDate
    {
      get
      {
        if (!bCreateDate)
        {
          string newDateStr = CreateDateString;
          // With no create date stored, the current time is stored as the create date, so the
          // first read fixes it.
          if (newDateStr == "")
          {
            DateTime newDate = System.DateTime.Now;
            CreateDateString = Galvirel.MiscUtil.DateToRFC822String(newDate, true);
            return newDate;
          }
          else
          {
            dtCreateDate = Galvirel.MiscUtil.ParseDateTime(newDateStr);
            bCreateDate = true;
          }
        }
        return dtCreateDate;
      }
      set
      {
        dtCreateDate = value;
        bCreateDate = true;
        CreateDateString = Galvirel.MiscUtil.DateToRFC822String(value, true);
      }
    }

    #endregion



    #region Modify Date

    /// <summary>
    /// Determines the time the article was last modified as retrieved by unparsed string.
    /// </summary>
    public string ModifyDateString
    {
      get
      {
        return Settings["modifyDate"];
      }
      set
      {
        if (Settings["modifyDate"] != value)
        {
          Settings["modifyDate"] = value;
          bModifyDate = false;
        }
      }
    }
    private DateTime dtModifyDate = System.DateTime.Now;
    private bool bModifyDate = false;
    
    /// <summary>
    /// Determines the date and time the article was last modified as retrieved by datetime object.
    /// </summary>
    /// <remarks>Falls back to CreateDate when no modify date is set.</remarks>
    public DateTime ModifyDate
    {
      get
      {
        if (!bModifyDate)
        {
          string newDateStr = ModifyDateString;
          // Without a modify date this returns CreateDate, which may store a create date as a side
          // effect.
          if (newDateStr == "")
          {
            return CreateDate;
          }
          else
          {
            dtModifyDate = Galvirel.MiscUtil.ParseDateTime(newDateStr);
            bModifyDate = true;
          }
        }
        return dtModifyDate;
      }
      set
      {
        dtModifyDate = value;
        bModifyDate = true;
        ModifyDateString = Galvirel.MiscUtil.DateToRFC822String(value,true);
      }
    }

    #endregion


    #region Publish Date

    private DateTime dtPublishDate = System.DateTime.Now;
    private bool bPublishDate = false;


    /// <summary>
    /// Gets or sets the date the article was last published, as an unparsed string.
    /// </summary>
    /// <remarks>Imported articles keep the date they were published with elsewhere; removing the last drop reference clears it.</remarks>
    public string PublishDateString
    {
      get
      {
        string pubDateStr = Settings["publishDate"];
        return pubDateStr;
      }
      set
      {
        string oldVal = Settings["publishDate"];
        Settings["publishDate"] = value;
        // The cache is invalidated and PublishedStateChanged raised only when the value actually
        // changes.
        if (oldVal != value)
        {
          bPublishDate = false;
          if (PublishedStateChanged != null)
          {
            PublishedStateChanged(this, new EventArgs());
          }
        }
      }
    }

    public DateTime PublishDate
    {
      get
      {
        if (!bPublishDate)
        {
          string newDateStr = PublishDateString;

          if (newDateStr == "")
          {
            // With no publish date this returns the current time without caching or storing it, so
            // successive reads differ.
            DateTime newDate = System.DateTime.Now;
            return newDate;
          }
          else
          {
            dtPublishDate = Galvirel.MiscUtil.ParseDateTime(PublishDateString);
            bPublishDate = true;
          }
        }
        return dtPublishDate;
      }
      set
      {
        this.dtPublishDate = value;
        this.bPublishDate = true;
        this.PublishDateString = MiscUtil.DateToRFC822String(value,true);
      }
    }

    /// <summary>
    /// Returns whether or not the article has been published to at least one drop.
    /// </summary>
    public bool Published
    {
      get
      {
        bool pubOk = false;

        for (int x = 0; x < DropReferences.Count; x++)
        {
          // added for support of removing a publish.
          if (DropReferences[x].Settings["publishDate"] != "" && !MiscUtil.CBln(DropReferences[x].Settings["deleted"]))
          {
            pubOk = true;
          }
        }

        // The article-level publish date must also be set, even when a reference qualifies.
        if (PublishDateString == "")
        {
          pubOk = false;
        }

        return pubOk;
      }
    }

    #endregion



    #region ID Locking

    public bool LockId
    {
      get
      {
        string val = Settings["lockId"];
        // "locked" is accepted as true alongside the values CBln understands; the setter always
        // writes "true" or "false".
        if (val.ToLower().Trim() == "locked")
          return true;
        else
          return MiscUtil.CBln(val);
      }
      set
      {
        Settings["lockId"] = value.ToString().ToLower();
      }
    }

    #endregion


    #region Delete

    /// <summary>
    /// This deletes the article, by setting the 'deleted' setting to "true".
    /// </summary>
    /// <param name="permanentlyRemove">If true, this function will call the owner blogs RemoveArticle() method, therefore permenantly removing the article from the Blog object's collection and local file. This, of course, does not affect the remote article. To do that, see RemoveRemotePost().</param>
    /// <remarks>This can be undone by setting Deleted to false.</remarks>
    public void Delete(bool permanentlyRemove)
    {
      if (!permanentlyRemove)
        Deleted = true;
      else
        OwnerBlog.RemoveArticle(this);        
    }

    public bool Deleted
    {
      get
      {
        return MiscUtil.CBln(Settings["deleted"]);
      }
      set
      {
        Settings["deleted"] = value.ToString();
        if (this.DeletedStateChanged != null)
        {
          this.DeletedStateChanged(this, new EventArgs());
        }
        // trigger owner blog deleted event
        OwnerBlog.ArticleDeletedStateChange(this);
      }
    }

    #endregion


    #region Publish Disable

    public bool PublishDisabled
    {
      get
      {
        if (Settings["publishDisabled"].ToLower().Trim() == "disabled")
          return true;
        else
          return MiscUtil.CBln(Settings["publishDisabled"]);
      }
      set
      {
        Settings["publishDisabled"] = value.ToString().ToLower();
      }
    }

    #endregion 


    #region Update Flag
    
    /// <summary>
    /// Indicates whether or not the Article has been modified since the last publish.
    /// </summary>
    /// <value>True if the Article has been modified since the last publish; otherwise, false.</value>
    public bool Modified
    {
      get
      {
        try
        {
          if (ModifyDateString != "")
          {

            if (PublishDateString != "")
            {
              // Modified when the parsed modify date is later than the publish date. Any parse
              // failure is treated as not modified.
              return PublishDate < ModifyDate;
            }
            else
            {
              return true;
            }

          }
          else
          {
            return false;
          }

        }
        catch
        {
          return false;
        }

      }
    }


    #endregion    
    
    #region Priority Flag

    public string Significance
    {
      get
      {
        return Settings["significance"];
      }
      set
      {
        Settings["significance"] = value;
      }
    }
    #endregion


    #region Urls and tracking

    /// <summary>
    /// This function attempts to get a url for the specified drop. It is useful if you are despretaly trying to
    /// retrieve the url after a publish, and you have the drop at hand.
    /// </summary>
    public string GetUrl(Drop drop)
    {
      ArticleDropReference pubInfo = DropReferences[drop];
      if (pubInfo != null)
        return GetUrl(pubInfo);
      else
        return "";
    }

    /// <summary>
    /// This function returns the url set on the drop reference, or asks the referenced drop for it. If there is
    /// no reference, defaults to using the GetUrl() method without arguments.
    /// </summary>
    public string GetUrl(ArticleDropReference dropTweak)
    {
      if (dropTweak == null)
      {
        return this.GetUrl();
      }
      string ret = dropTweak.Settings["url"];
      if (ret == "")
      {
        // A blank stored url falls back to asking the referenced drop for the article url.
        ret = dropTweak.ReferencedDrop.GetArticleUrl(this);
      }
      return ret;
    }

    public string GetUrl()
    {
      try
      {
        string ret;

        ret = Settings["url"];
        // Order: the article's own url, then the default drop's reference url, then the default
        // drop's base url.
        if (ret == "" && this.OwnerBlog.DefaultDrop != null)
        {
          ret = GetUrl(this.OwnerBlog.DefaultDrop);
        }
        if (ret == "" && this.OwnerBlog.DefaultDrop != null)
        {
          ret = this.OwnerBlog.DefaultDrop.Url;
          if (ret != "")
          {
            switch (this.OwnerBlog.DefaultDrop.Type.ToLower().Trim())
            {
              case "blogger":
                // blogger does not have localized url for posts, so
                // we build our own here from the ref
                ret += "#" + this.DropReferences[this.OwnerBlog.DefaultDrop.Id].Settings["postId"];
                break;
              default:
                break;
            }
            // keep only the path and query of the address
            Uri addressUri = new Uri(ret);
            ret = addressUri.PathAndQuery;
          }
        }

        return ret;
      }
      catch
      {
        return "";
      }
    }

    /// <summary>
    /// Gets the url of the article, falling back to the owner blog's url. Setting it stores the article's own url.
    /// </summary>
    public string Url
    {
      get
      {
        string ret = GetUrl();
        // An empty or blank article url falls back to the blog's url.
        if (ret.Trim() == "" && OwnerBlog.Url.Trim() != "")
        {
          ret = OwnerBlog.Url;
        }
        return ret;
      }
      set
      {
        Settings["url"] = value;
      }
    }

    /// <summary>
    /// Sets the URL to use for the reference to the specified drop.
    /// </summary>
    /// <param name="drop">The drop whose reference gets the URL.</param>
    /// <param name="url">The URL to use for tracking.</param>
    public void SetUrl(Drop drop, string url)
    {
      SetUrl(drop.Id, url);
    }

    /// <summary>
    /// Sets the URL to use for tracking.
    /// </summary>
    public void SetUrl(string dropId, string url)
    {
      ArticleDropReference pref = DropReferences[dropId];
      // Does nothing when the drop has no reference; no reference is created.
      if (pref != null)
      {
        SetUrl(pref, url);
      }
    }

    /// <summary>
    /// Sets the URL to use for this drop refererence.
    /// </summary>
    /// <param name="pref">The drop reference for which to set the URL.</param>
    /// <param name="url">The URL to use for tracking.</param>
    public void SetUrl(ArticleDropReference pref, string url)
    {
      pref.Settings["url"] = url;
    }

    #endregion

    #region Publishing

    public AsyncCaller Async_Post(bool bPublish)
    {
      try
      {
        // The busy flag is set before the thread starts so callers see it at once; Post clears it
        // when it finishes.
        bBusyPublishing = true;

        // Post is found by name through reflection, so renaming or overloading Post breaks this
        // lookup.
        System.Reflection.MethodInfo method = this.GetType().GetMethod("Post");
        AsyncCaller supportThread = new AsyncCaller(method, this, new object[] { bPublish });

        // Assign an event property
        supportThread.Result += new AsyncCaller.AsyncCallResultEventHandler(AsyncCaller_Result);

        // Start the thread after hooking up all the hooks.
        supportThread.Thread.Start();

        return supportThread;
      }
      catch (Exception err)
      {
        if (Globals.WindowsUI)
        {
          System.Windows.Forms.MessageBox.Show(err.Message);
          return null;
        }
        else
        {
          // Outside the Windows UI the exception is rethrown to the caller; inside it, the message
          // is shown and null is returned.
          throw err;
        }
      }
    }

    private void AsyncCaller_Result(object sender, AsyncCaller.AsyncCallResultEventArgs e)
    {
    }

    private bool bBusyPublishing = false;
    public bool BusyPublishing
    {
      get
      {
        return bBusyPublishing;
      }
    }

    public PostResult Post(bool bPublish)
    {
      // The article-level cancel flag is reset at the start of every post; a cancel on the owner
      // blog still stops the publish before any drop is touched.
      this.CancelPublish = false;
      this.bBusyPublishing = true;
      if (OwnerBlog.CancelPublish)
      {
        // An early cancel returns an empty article result without raising PublishStarted or
        // PublishStopped, and BusyPublishing stays true.
        return new PostResult(PostResultType.Article, null, this, false, false, "", "", new PostResult[0]);
      }

      ArrayList results = new ArrayList();
      DropList drops = this.OwnerBlog.Drops;

      if (drops.Count > 0)
      {

        #region "Publish to all Drops."

        if (PublishStarted != null)
        {
          PublishStarted(this, new EventArgs());
        }

        bool bPublishDefault = true;
        bool bPublishOthers = false;
        bool bThisDone = false;

        // Two passes over the drop list: the first pass only publishes to the default drop and
        // then breaks out, the second skips the default drop and publishes to every other drop.
        // The loop ends when a pass over the others completes without the default-drop break.
        while (bPublishDefault || bPublishOthers)
        {
          for (int x = 0; x < drops.Count; x++)
          {
            bThisDone = false;
            Drop pub = drops[x];
            // During the default pass every iteration is redirected to the default drop, so the
            // first iteration always matches and the pass ends after one post.
            if (bPublishDefault)
            {
              pub = OwnerBlog.DefaultDrop;
            }
            // Publish to the default drop first.
            if (bPublishDefault && pub == OwnerBlog.DefaultDrop || !bPublishDefault && pub != OwnerBlog.DefaultDrop)
            {
              if (PublishProgress != null)
              {
                // x / drops.Count is integer division, so the progress value is 0 for every drop;
                // for example 2 / 5 gives 0.
                PublishProgress(this, new StatusUpdateEventArgs("\"" + this.Title + "\" publishing to " + pub.Name, System.Convert.ToInt16(x / drops.Count), new object[2]{this, pub}));
              }

              #region "Post Logic"

              if (pub.PublishEnabled)
              {
                // Drop events are hooked only for the duration of this one post and unhooked
                // below, so an article's subscribers only see events from its own publish.
                Drop.PublishEventHandler dropPublishStartedEventHandler = new Drop.PublishEventHandler(Drop_PublishStarted);
                pub.PublishArticleStarted += dropPublishStartedEventHandler;

                StatusUpdateEventHandler dropPublishProgressEventHandler = new StatusUpdateEventHandler(Drop_PublishProgress);
                pub.PublishArticleProgress += dropPublishProgressEventHandler;

                Drop.DropLogEventHandler dropLogEventHandler = new Drop.DropLogEventHandler(Drop_LogEvent);
                pub.LogEvent += dropLogEventHandler;

                Drop.PublishResultsEventHandler dropPublishPublishStoppedHandler = new Drop.PublishResultsEventHandler(Drop_PublishStopped);
                pub.PublishArticleStopped += dropPublishPublishStoppedHandler;

                CredentialsRequestedEventHandler credentialsRequestedEventHandler = new CredentialsRequestedEventHandler(Drop_CredentialsRequested);
                pub.CredentialsRequested += credentialsRequestedEventHandler;

                PostResult asp;
                try
                {
                  // A failure thrown by the drop is turned into a failed DropArticle result
                  // carrying the message, so one failing drop does not stop publishing to the
                  // others.
                  asp = pub.PostArticle(this, bPublish);
                }
                catch (System.Exception e)
                {
                  asp = new PostResult(PostResultType.ArticleDrop, pub, this, false, false, "", e.Message, new PostResult[0]);
                }

                if (asp.PostSuccess)
                {
                  ArticleDropReference pref = null;

                  // A reference is created only on the first successful post to a drop; later
                  // posts reuse it and only refresh its publish date and post id.
                  if (DropReferences[pub.Id] == null)
                  {
                    // create reference if it doesn't yet exist.
                    pref = DropReferences.Create(pub);
                  }
                  else
                  {
                    pref = DropReferences[pub];
                  }
                  pref.Settings["publishDate"] = MiscUtil.GetCurrentDateString();

                  // An empty post id from the drop keeps any post id already stored on the
                  // reference.
                  if (asp.PostId != "")
                  {
                    pref.Settings["postId"] = asp.PostId;
                  }

                }
                results.Add(asp);

                if (Globals.WindowsUI)
                {
                  System.Windows.Forms.Application.DoEvents();
                }

                System.Threading.Thread.Sleep(0);
                
                // Unhook the drop events again so they don't stay attached after this publish.
                pub.PublishArticleStarted -= dropPublishStartedEventHandler;
                pub.PublishArticleProgress -= dropPublishProgressEventHandler;
                pub.LogEvent -= dropLogEventHandler;
                pub.PublishArticleStopped -= dropPublishPublishStoppedHandler;
                pub.CredentialsRequested -= credentialsRequestedEventHandler;

                // This break leaves only the inner loop. The default pass is cleared first, so the
                // outer loop ends as well when cancelling during the default pass.
                if (this.CancelPublish)
                {
                  // Just break out of this and let the exit routine handle things.
                  bPublishDefault = false;
                  break;
                }

              }
              #endregion

              // This should insure that we publish to the default drop first,
              // then all the rest before ending the whole posting procedure.
              if (bPublishDefault == true)
              {
                bPublishDefault = false;
                bPublishOthers = true;
                bThisDone = true;
                break;
              }
            }
          }
          if (bPublishOthers == true && bThisDone == false)
          {
            bPublishOthers = false;
          }
        }
        #endregion   
      }

      // Marshall posting summary results to report back via the return value.
      PostResult ret;
      PostResult[] a1 = (PostResult[])results.ToArray(typeof(PostResult));
      // Provide some result information to pass back.
      bool errorIndicator = true;
      bool publishErrorIndicator = true;
      foreach (PostResult res in a1)
      {
        if (!res.PostSuccess)
        {
          errorIndicator = false;
        }
        if (!res.PostSuccess && !res.PublishSuccess)
        {
          publishErrorIndicator = false;
        }
      }

      ret = new PostResult(PostResultType.Article, null, this, publishErrorIndicator, errorIndicator, "", "", a1);
      if (PublishStopped != null)
      {
        Drop.PublishResultsEventArgs e = new Drop.PublishResultsEventArgs(null, Drop.PublishMode.ArticleOnly, this, true, ret);
        PublishStopped(this, e);
      }

      bBusyPublishing = false;

      return ret;
    }

    #region Read State

    public bool ReadState
    {
      get
      {
        return MiscUtil.CBln(Settings["read"]);
      }
      set
      {
        Settings["read"] = value.ToString();
        if (this.ReadStateChanged != null)
        {
          this.ReadStateChanged(this, new EventArgs());
        }
      }
    }
    #endregion    

    #region Cancel Publishes

    protected bool InnerCancelPublish = false;
    public bool CancelPublish
    {
      get
      {
        bool ret = this.InnerCancelPublish;
        if (!ret)
        {
          if (OwnerBlog.CancelPublish)
          {
            ret = true;
          }
        }
        return ret;
      }
      set
      {
        InnerCancelPublish = value;
      }
    }

    #endregion
    #endregion    

    #region Drop Event Forwards
    private void Drop_PublishStarted(object sender, Drop.PublishEventArgs e)
    {
      if (this.DropPublishStarted != null)
      {
        this.DropPublishStarted(this, e);
      }
    }

    private void Drop_PublishProgress(object sender, StatusUpdateEventArgs e)
    {
      if (this.DropPublishProgress != null)
      {
        this.DropPublishProgress(this, e);
      }
    }

    private void Drop_PublishStopped(object sender, Drop.PublishResultsEventArgs e)
    {
      if (this.DropPublishStopped != null)
      {
        this.DropPublishStopped(this, e);
      }
    }

    private void Drop_LogEvent(object sender, Drop.DropLogEventArgs e)
    {
      if (this.DropLogEvent != null)
      {
        this.DropLogEvent(this, e);
      }
    }

    private void Drop_CredentialsRequested(object sender, CredentialsRequestedEventArgs e)
    {
      if (this.DropCredentialsRequested != null)
      {
        this.DropCredentialsRequested(this, e);
      }
      else
      {
        e.Cancel = true;
      }
    }
    #endregion

    #region Body Encoding

    public BodyTextEncoding BodyEncoding
    {
      get
      {
        string ret = Settings["bodyencoding"];
        if (ret == "")
        {
          // set the value
          ret = BodyTextEncoding.HTML.ToString();
        }
        // Parsing ignores case, and an empty value means HTML. Any other unknown value throws.
        return (Article.BodyTextEncoding) System.Enum.Parse(typeof(Article.BodyTextEncoding), ret, true);
      }
      set
      {
        Settings["bodyencoding"] = value.ToString();
      }
    }
    #endregion

    #region Ownership related stuff


    public void ChangeOwnerBlog(Blog newOwnerBlog)
    {
      Blog toBlog = newOwnerBlog;
      Blog fromBlog = this.OwnerBlog;
      if (fromBlog == toBlog)
        return;
      else
      {
        // Two Blog objects over the same blog node count as the same owner, so nothing moves.
        if (fromBlog.BlogNode == toBlog.BlogNode)
          return;
      }

      // Remove all drop refs from this article. 
      // Importing will got nuts otherwise.
      XmlNodeList dropRefNodes = HeadNode.SelectNodes("ap");
      foreach (XmlNode dropNode in dropRefNodes)
      {
        HeadNode.RemoveChild(dropNode);
      }

      // remove old ref first.
      fromBlog.RemoveArticle(this);

      InnerArticleNode = toBlog.ImportArticle(this.ArticleNode);
      InnerSettingsCollection = null;
      cats = null;
      _dropRefs = null;
      
      // Set owner blog
      oBlog = toBlog;
      this.Settings.SettingChanged += new StringModifiedEventHandler(this.Settings_OnChanged);
      this.DropReferences.ReferenceRemoved += new ArticleDropReferenceList.ArticleDropReferenceRemovedEventHandler(DropReferences_ReferenceRemoved);
    }

    #endregion

    private void DropReferences_ReferenceRemoved(object sender, Collections.ArticleDropReferenceList.ArticleDropReferenceRemovedEventArgs args)
    {
      // When the last reference is gone, the publish and modify dates are cleared, so the article
      // reads as neither published nor modified.
      if (DropReferences.Count == 0)
      {
        PublishDateString = "";
        ModifyDateString = "";
      }
    }
  }
}
