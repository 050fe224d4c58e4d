/*
 * Implements the drop configuration form contract for an FTP drop on a user control, and loads a
 * drop's settings into the form's tabs. Assigning Drop or OwnerDrop goes through SetOwnerDrop,
 * which stores the drop, sets the heading label and calls Reset. Reset casts the drop to FtpDrop
 * and copies each setting into its text box, check box, radio button or combo box while bResetting
 * is true. It then clears the flag, refreshes the URL preview labels through CheckUrlPreview, and
 * calls UpdateView. The four events wrap private delegate fields in accessors that lock the
 * instance.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;

using MSScriptControl;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.Gui
{
    public partial class FtpDropConfig : System.Windows.Forms.UserControl, Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm
    {
		#region IDropConfigForm Members

		/// <summary>
		/// Constant true; nothing in this class changes it.
		/// </summary>
		public bool CloseOnSave {
			get { return true; }
		}

		/// <summary>
		/// Plain wrapper over the bCancel field; it runs no logic when set.
		/// </summary>
		public bool Cancel {
			get { return bCancel; }
			set { bCancel = value; }
		}
	
		public bool Resizeable {
			get { return true; }
		}

		/// <summary>
		/// The getter returns the stored owner drop. The setter goes through SetOwnerDrop, so
		/// assigning a drop also reloads every control.
		/// </summary>
		public Drop Drop {
			get { return OwnerDrop; }
			set { SetOwnerDrop(value); }
		}

		public Size DefaultSize {
			// A new Size of 520 by 552 is built on each read.
			get { return new Size(520, 552); }
		}

        public CustomSettingsBrowser SettingsBrowser
        {
            // Exposes the IESettingsBrowser control held by this form.
            get { return this.IESettingsBrowser; }
        }
		#endregion

		// =========================================================
		// EVENTS
		// =========================================================
		#region Event Handlers

		public event System.EventHandler ConfigSaved
		{
			// Synchronized on an instance accessor locks this instance. Two subscribers added at
			// the same moment therefore cannot overwrite each other's combine of doSave.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { doSave += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { doSave -= value; }
		}

		/// <summary>
		/// Same locking pattern as ConfigSaved, over the doCancel delegate.
		/// </summary>
		public event System.EventHandler ConfigCancelled
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { doCancel += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { doCancel -= value; }
		}

        /// <summary>
        /// Same locking pattern, over doEditTemplate.
        /// </summary>
        public event Galvirel.Applications.DescribedEventHandler ShowTemplateEditor
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { doEditTemplate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { doEditTemplate -= value; }
        }

        /// <summary>
        /// Same locking pattern, over doEditScript.
        /// </summary>
        public event Galvirel.Applications.DescribedEventHandler ShowScriptEditor
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { doEditScript += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { doEditScript -= value; }
        }

		#endregion

        /// <summary>
        /// Internal alias of Drop. Its setter also goes through SetOwnerDrop.
        /// </summary>
        internal Drop OwnerDrop {
			get { return pOwnerDrop; }
			set { SetOwnerDrop(value); }
		}

        /// <summary>
        /// The drop must not be null, because its Name is read before anything else.
        /// </summary>
        public void SetOwnerDrop(Drop drop) 
        {
			pOwnerDrop = drop;
			// Trim makes a name of only spaces count as blank. For a blank name the label reads
			// "New '" plus the drop type plus "' Drop".
			if (drop.Name.Trim() != "")
				DropNameLabel.Text = drop.Name;
			else
				DropNameLabel.Text = "New '" + drop.Type + "' Drop";

			// Runs only after pOwnerDrop is stored, because Reset reads the drop back through
			// OwnerDrop.
			Reset();
        }

        /// <summary>
        /// Requires the owner drop to be an FtpDrop; the cast below throws InvalidCastException for
        /// any other Drop type.
        /// </summary>
        public void Reset()
        {
            // Stays true for the whole copy below and is cleared only at the end.
            bResetting = true;
            FtpDrop Drop = (FtpDrop)OwnerDrop;
            DropNameLabel.Text = Drop.Name;

            txtDropName.Text = Drop.Name;
            txtDropDesc.Text = Drop.Description;
            txtSiteUrl.Text = Drop.Url;
            txtBlogFileDirPath.Text = Drop.BlogPathUrl;
            txtArticlesDirPath.Text = Drop.ArticlesPathUrl;
            txtArchivesDirPath.Text = Drop.ArchivesPathUrl;

            chkNotifyPBNet.Checked = Drop.NotifyPowerBlogDotNet;

            // Page Tab ------------------------           
            cbGenBlog.Checked = Drop.GenerateBlogPage;
            txtBlogOutputFile.Text = Drop.BlogPageOutputFile;
            
            // Turns the selection mode's enum name into the wording the two mode combo boxes use.
            string ShowArticlesSelectModeStr = Drop.BlogPageSelectionMode.ToString();

            // Insert " or " before each further capital letter
            for(int i = 1; i < ShowArticlesSelectModeStr.Length; i = i + 1)
            {
                // A character counts as capital when it equals its own upper-case form. Digits,
                // spaces and underscores pass that test as well, so each of them also gets " or "
                // inserted before it.
                string TestChar = ShowArticlesSelectModeStr.Substring(i, 1);
                string UpperCaseChar = ShowArticlesSelectModeStr.Substring(i, 1).ToUpper();

                if(TestChar == UpperCaseChar)
                {
                    // For a name such as "AbCd", at i = 2 this gives "Ab or cd". The later ToLower
                    // turns it into "ab or cd".
                    ShowArticlesSelectModeStr = ShowArticlesSelectModeStr.Substring(0, i) + " or " + ShowArticlesSelectModeStr.Substring(i, 1).ToLower() + ShowArticlesSelectModeStr.Substring(i + 1); 
                    // Moves i onto the letter that was just lowered, and the loop step then moves
                    // past it. Without the skip, the inserted space would pass the capital test
                    // and trigger another insertion, and that would go on without end.
                    i = i + 4;
                }
            }

            // The same mode text goes to both combo boxes, one for each selection layout.
            cboShowArticlesAA.Text = ShowArticlesSelectModeStr.ToLower();
            cboShowArticlesBB.Text = ShowArticlesSelectModeStr.ToLower();

            // BlogPageSelectionValue fills both the AC and BA boxes, so the value shows whichever
            // mode is chosen.
            txtShowArticlesAC.Text = Drop.BlogPageSelectionValue.ToString();
            cboShowArticlesAD.Text = Drop.BlogPageSelectionUnit.ToString().ToLower();
            
            txtShowArticlesBA.Text = Drop.BlogPageSelectionValue.ToString();

            // Exactly one of the four mode radios is set. A value outside these cases leaves all
            // four as they were.
            switch(Drop.BlogPageSelectionType) 
            {
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SelectionType.RecentDate :
                    rdoShowArticlesA.Checked = true;
                    rdoShowArticlesB.Checked = false;
                    rdoShowArticlesC.Checked = false;
                    rdoShowArticlesD.Checked = false;
                    break;
                    
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SelectionType.RecentCount :
                    rdoShowArticlesA.Checked = false;
                    rdoShowArticlesB.Checked = true;
                    rdoShowArticlesC.Checked = false;
                    rdoShowArticlesD.Checked = false;
                    break;
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SelectionType.Published :
                    rdoShowArticlesA.Checked = false;
                    rdoShowArticlesB.Checked = false;
                    rdoShowArticlesC.Checked = true;
                    rdoShowArticlesD.Checked = false;
                    break;
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SelectionType.User :
                    rdoShowArticlesA.Checked = false;
                    rdoShowArticlesB.Checked = false;
                    rdoShowArticlesC.Checked = false;
                    rdoShowArticlesD.Checked = true;
                    break;
            }

            // Exactly one of the five sort radios is set for a listed sort type.
            switch(Drop.BlogPageSortType) 
            {
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SortType.CreateDate :
                    rdoSortByCreateDate.Checked = true;
                    rdoSortByModifiedDate.Checked = false;
                    rdoSortByPublishDate.Checked = false;
                    rdoSortByIndex.Checked = false;
                    rdoSortByUI.Checked = false;
                    break;
                    
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SortType.ModifyDate :
                    rdoSortByCreateDate.Checked = false;
                    rdoSortByModifiedDate.Checked = true;
                    rdoSortByPublishDate.Checked = false;
                    rdoSortByIndex.Checked = false;
                    rdoSortByUI.Checked = false;
                    break;
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SortType.PublishDate :
                    rdoSortByCreateDate.Checked = false;
                    rdoSortByModifiedDate.Checked = false;
                    rdoSortByPublishDate.Checked = true;
                    rdoSortByIndex.Checked = false;
                    rdoSortByUI.Checked = false;
                    break;
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SortType.Index :
                    rdoSortByCreateDate.Checked = false;
                    rdoSortByModifiedDate.Checked = false;
                    rdoSortByPublishDate.Checked = false;
                    rdoSortByIndex.Checked = true;
                    rdoSortByUI.Checked = false;
                    break;
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SortType.User :
                    rdoSortByCreateDate.Checked = false;
                    rdoSortByModifiedDate.Checked = false;
                    rdoSortByPublishDate.Checked = false;
                    rdoSortByIndex.Checked = false;
                    rdoSortByUI.Checked = true;
                    break;
            }

            // Sets the ascending or descending radio; any other value changes neither.
            switch(Drop.BlogPageSortDirection) 
            {
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SortDirection.Ascending :
                    rdoAscending.Checked = true;
                    rdoDescending.Checked = false;
                    break;
                    
                case Galvirel.Applications.BlogObjects.Collections.ArticleSelection.SortDirection.Descending :
                    rdoAscending.Checked = false;
                    rdoDescending.Checked = true;
                    break;
            }

            cbGenBlogFile.Checked = Drop.GenerateBlogFile;
            cbGenBlogFileDrops.Checked = Drop.GenerateBlogFileDrops;

            // Archive ------
            cbGenArchive.Checked = Drop.GenerateArchive;
            // Month (index 2) is the default here. The time-unit box then has a selection even
            // when archiving is off or grouping isn't by time. The ByTime case below overwrites
            // it.
            cboArchiveTimeUnit.SelectedIndex = 2;

            // Archive controls are loaded only when archiving is on; otherwise they keep whatever
            // they showed before.
            if(cbGenArchive.Checked)
            {

                switch (Drop.ArchiveSelection)
                {
                    case FtpDrop.ArchiveSelectionTypes.All:
                        rdoArchiveAll.Checked = true;
                        rdoArchiveInverse.Checked = false;
                        break;

                    case FtpDrop.ArchiveSelectionTypes.Inverse:
                        rdoArchiveAll.Checked = false;
                        rdoArchiveInverse.Checked = true;
                        break;
                }


                // An empty or whitespace-only name means inherit. ArchiveFileName must not be null
                // here.
                if (Drop.ArchiveFileName.Trim() == "")
                {
                    rdoArchiveFileNameInherit.Checked = true;                    
                }
                else
                {
                    rdoArchiveFileNameSpecify.Checked = true;
                    txtArchiveFileName.Text = Drop.ArchiveFileName;
                }


                // Same rule for the archive index file name.
                if (Drop.ArchiveIndexFileName.Trim() == "")
                {
                    rdoInheritArchivePage.Checked = true;                                        
                }
                else
                {
                    rdoSpecifyArchiveIndexFileName.Checked = true;
                    this.txtArchiveIndexFile.Text = Drop.ArchiveIndexFileName;
                }


               
                // Only the radio matching the grouping is set here; this code does not set the
                // others to false.
                switch (Drop.ArchiveGrouping)
                {
                    case FtpDrop.GroupArchive.ByCategory:
                        rdoArchiveByCategory.Checked = true;
                        break;

                    case FtpDrop.GroupArchive.ByTime:
                        rdoArchiveByTime.Checked = true;
                        // Assigning to a NumericUpDown's Value throws ArgumentOutOfRangeException
                        // if the depth falls outside the control's Minimum and Maximum.
                        numArchiveTimeCount.Value = Drop.ArchiveGroupDepth;

                        // Maps Day, Week, Month and Year to combo indices 0 to 3, in that order.
                        switch (Drop.ArchiveGroupingElapseUnit)
                        {
                            case FtpDrop.ArchiveElapseUnit.Day:
                                cboArchiveTimeUnit.SelectedIndex = 0;
                                break;
                            case FtpDrop.ArchiveElapseUnit.Week:
                                cboArchiveTimeUnit.SelectedIndex = 1;
                                break;
                            case FtpDrop.ArchiveElapseUnit.Month:
                                cboArchiveTimeUnit.SelectedIndex = 2;
                                break;
                            case FtpDrop.ArchiveElapseUnit.Year:
                                cboArchiveTimeUnit.SelectedIndex = 3;
                                break;
                        }
                        break;

                    case FtpDrop.GroupArchive.ByIndex:
                        rdoArchiveByIndex.Checked = true;

                        // ArchiveGroupDepth is reused here as the group size when grouping is by
                        // index.
                        numArchiveGroupSize.Value = Drop.ArchiveGroupDepth;
                        
                        break;

                    case FtpDrop.GroupArchive.Single:
                        rdoArchiveNoBreakdown.Checked = true;
                        break;
                }

                txtArchiveDir.Text = Drop.ArchivesLocalDir;
                txtArchivePrefix.Text = Drop.ArchiveGroupFilePrefix;
                txtArchiveSuffix.Text = Drop.ArchiveGroupFileSuffix;
            }



            // Articles Tab ------------------------
            cbPublishArticles.Checked = Drop.GenerateArticles;
            // These four boxes feed GetArticleAutoName and the article URL preview.
            txtArticleOutputDir.Text = Drop.ArticlesLocalDir;
            txtArticleFilePrefix.Text = Drop.ArticleFilePrefix;
            txtArticleFileSuffix.Text = Drop.ArticleFileSuffix;
            txtArticleFileExtension.Text = Drop.ArticleFileExt;

            switch(Drop.ArticleAutoNameOption) 
            {
                case FtpDrop.FileNamingOption.ById :
                    rdoArticleNameOptionA.Checked = true;
                    rdoArticleNameOptionB.Checked = false;
                    rdoArticleNameOptionC.Checked = false;
                    break;
                case FtpDrop.FileNamingOption.ByTitle :
                    rdoArticleNameOptionA.Checked = false;
                    rdoArticleNameOptionB.Checked = true;
                    rdoArticleNameOptionC.Checked = false;
                    break;
                case FtpDrop.FileNamingOption.ByVal :
                    rdoArticleNameOptionA.Checked = false;
                    rdoArticleNameOptionB.Checked = false;
                    rdoArticleNameOptionC.Checked = true;
                    break;
            }

            // Used as the article name only when the ByVal option (radio C) is selected.
            txtArticleNameSetting.Text = Drop.ArticleFileName;
            
            // Checked for any subdirectory option other than None.
            cbCreateArticleSubDir.Checked = !(Drop.ArticleSubdirNamingOption == FtpDrop.SubdirectoryNamingOption.None);

            // Directory fills only the sub file name, and Defined fills only the subdirectory
            // name. Both fills neither box, because that preview uses the auto name twice.
            switch(Drop.ArticleSubdirNamingOption)  
            {
                case FtpDrop.SubdirectoryNamingOption.Directory :
                    rdoArticleSubDirOptionA.Checked = true;
                    rdoArticleSubDirOptionB.Checked = false;
                    rdoArticleSubDirOptionC.Checked = false;
                    this.txtArticleSubFileName.Text = Drop.ArticleSubFileName;
                    break;
                case FtpDrop.SubdirectoryNamingOption.Defined :
                    rdoArticleSubDirOptionA.Checked = false;
                    rdoArticleSubDirOptionB.Checked = true;
                    rdoArticleSubDirOptionC.Checked = false;
                    txtArticleSubDirName.Text = Drop.ArticleSubdirName;
                    break;
                case FtpDrop.SubdirectoryNamingOption.Both :
                    rdoArticleSubDirOptionA.Checked = false;
                    rdoArticleSubDirOptionB.Checked = false;
                    rdoArticleSubDirOptionC.Checked = true;
                    break;
            }

            cbUploadBAFile.Checked = Drop.GenerateArticleBAFile;

            // RSS Tab ------------------------
            cbGenerateRSS.Checked = Drop.GenerateRSS;
            txtRssOutputFile.Text = Drop.RSSLocalFile;

            // Index Tab ------------------------
            cbGenerateIndex.Checked = Drop.GenerateCustomIndex;
            txtCustomIndexOutputFile.Text = Drop.CustomIndexLocalFile; 

            // Ouput Tab ------------------------
            cbUseFtp.Checked = Drop.FtpUpload;

            txtFtpHost.Text = Drop.FtpHost;
            // The port is shown as text, so editing it needs parsing back to a number.
            txtFtpPort.Text = Drop.FtpPort.ToString();
            txtFtpUsername.Text = Drop.LoginId;
            // The password box shows the decoded value, not the stored form.
            txtFtpPassword.Text = Drop.Password.DecodedValue;
            txtFtpBlogDestDir.Text = Drop.FtpBlogPageDir;
            txtFtpRssDestDir.Text = Drop.FtpRssDir;
            txtFtpCustomIndexDestDir.Text = Drop.FtpCustomIndexDir;
            txtFtpArticlesDestDir.Text = Drop.FtpArticlesDir;
            txtFtpArchivesDestDir.Text = Drop.FtpArchivesDir;

            // Sync Tab ------------------------
            cbSync.Checked = Drop.SynchronizeOnLoad;
            // The sync method is shown by its enum name in lower case, as the method box lists it.
            cboSyncMethod.Text = Drop.SynchronizeMethod.ToString().ToLower();

            // Cleared before the preview and view refresh, so those run with the loading flag off.
            bResetting = false;
            CheckUrlPreview();
            UpdateView();
        }

        /// <summary>
        /// Each label is built by plain string joins of the current box texts. The blog, RSS and
        /// index previews all use the blog directory path as their base. For example, "/blog/" plus
        /// an output file "C:\out\index.html" gives "/blog/index.html".
        /// </summary>
        private void CheckUrlPreview()
        {
            // Blog Page URL
            try
            {
                // If anything in the outer block throws, the labels not yet reached keep their
                // previous text.
                string Url = txtBlogFileDirPath.Text;
                try
                {
                    // Takes the file name after the last backslash. With no backslash, LastIndexOf
                    // returns -1, so +1 gives 0 and the whole text is used. A failure leaves the
                    // bare directory path.
                    Url = Url + txtBlogOutputFile.Text.Substring(txtBlogOutputFile.Text.LastIndexOf(@"\") + 1);
                }
                catch 
                {
                }

                lblBlogUrlPreview.Text = Url;    
            
                // Article URL
                Url = this.txtArticlesDirPath.Text;

                // Only the article path gets a slash added. The blog-based previews rely on the
                // typed path already ending in one.
                if(!Url.EndsWith("/"))
                {
                    Url = Url + "/";
                }

                if(cbCreateArticleSubDir.Checked)
                {
                    // Directory option: the auto name becomes the folder and the sub file name
                    // follows it. No article extension is added in this branch.
                    if(rdoArticleSubDirOptionA.Checked)
                    {
                        // Create Article Subdir; Name Based On Article
                        Url = Url + GetArticleAutoName() + "/" + this.txtArticleSubFileName.Text;
                    }
                    else if(rdoArticleSubDirOptionB.Checked)
                    {
                        Url = Url + this.txtArticleSubDirName.Text;
                        
                        // "???" marks a defined subdirectory name that was left empty.
                        if(this.txtArticleSubDirName.Text == "")
                        {
                            Url = Url + "???";
                        }
                        
                        Url = Url + "/" + GetArticleAutoName() + txtArticleFileExtension.Text;
                    }
                    else if(rdoArticleSubDirOptionC.Checked)
                    {
                        // Both option: the same auto name is used as the folder and as the file
                        // name.
                        Url = Url + GetArticleAutoName() + "/" + GetArticleAutoName() + txtArticleFileExtension.Text;
                    }
                }
                else
                {
                    // With no subdirectory, the file name sits directly under the articles path.
                    Url = Url + GetArticleAutoName() + txtArticleFileExtension.Text;
                }

                lblArticleUrlPreview.Text = Url;
		
                // RSS Url
                Url = txtBlogFileDirPath.Text;

                // Add file name!
                try
                {
                    // The RSS preview takes its base from the blog directory, not from a separate
                    // RSS path.
                    Url = Url + txtRssOutputFile.Text.Substring(txtRssOutputFile.Text.LastIndexOf(@"\") + 1);
                }
                catch 
                {
                }

                RssUrlPreview.Text = Url;

                // Preview Home Page
                Url = txtBlogFileDirPath.Text;

                // Add file name!
                try
                {
                    // The custom index preview also takes its base from the blog directory.
                    Url = Url + txtCustomIndexOutputFile.Text.Substring(txtCustomIndexOutputFile.Text.LastIndexOf(@"\") + 1);
                }
                catch 
                {
                }

                IndexUrlPreview.Text = Url;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a sample article name as prefix + middle + suffix, with no extension; callers add
        /// txtArticleFileExtension themselves. ID and title modes use fixed sample text, and value
        /// mode uses the typed name setting. For example, prefix "a_", title mode and suffix "_x"
        /// give "a_My Article(1)_x". With no radio checked, the result is just prefix plus suffix.
        /// </summary>
        private string GetArticleAutoName()
        {
            string ArticleAutoName = txtArticleFilePrefix.Text;

            if(rdoArticleNameOptionA.Checked)
            {
                ArticleAutoName = ArticleAutoName + "ID_ThisIsMyArticle_2fc";
            }
            else if(rdoArticleNameOptionB.Checked)
            {
                ArticleAutoName = ArticleAutoName + "My Article(1)";
            }
            else if(rdoArticleNameOptionC.Checked)
            {
                ArticleAutoName = ArticleAutoName + txtArticleNameSetting.Text;
            }

            ArticleAutoName = ArticleAutoName + txtArticleFileSuffix.Text;

            return ArticleAutoName;
        }
    }
}
