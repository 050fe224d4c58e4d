/*
 * Event handlers for the FTP drop's settings control, keeping archive-related fields, radio
 * buttons and previews consistent as the user edits. The archive-grouping radio buttons either
 * restore the owner drop's saved prefix, suffix and file name when the chosen grouping matches the
 * saved one, or fill in a default template token. Those handlers do nothing while bResetting is
 * true, but they still call UpdateView. Each file-name text box is paired with an inherit/specify
 * radio pair, and the two drive each other: typing selects specify, and clearing selects inherit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Publishing;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;


namespace Galvirel.Applications.BlogObjects.Publishing.Drops.Gui
{
    public partial class FtpDropConfig : System.Windows.Forms.UserControl, IDropConfigForm
    {
        #region Config File Access

        private void cmdCustomIndexOutputFileBrowse_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog f = new SaveFileDialog();
            f.Title = "Custom Index output file";
            f.Filter = "All files (*.*)|*.*";
            f.InitialDirectory = Globals.AppUserPath;
            // Presetting the current text is best effort. Any exception is swallowed, so the
            // dialog still opens, just without a preset name.
            try
            {
                f.FileName = this.txtCustomIndexOutputFile.Text;
            }
            catch
            {}
            
            // Any result other than Cancel is taken as acceptance and written back to the text
            // box.
            if (!(f.ShowDialog() == DialogResult.Cancel))
            {
                this.txtCustomIndexOutputFile.Text = f.FileName;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Built once, when the type is initialized, with the running product version appended to
        /// the query.
        /// </summary>
        public static string HelpUrl = "http://help.example/docs/client/drops/fileftp/?ver=" + Application.ProductVersion.ToString();
        
        
        private void txtArticlesDirPath_TextChanged(object sender, System.EventArgs e)
        {
            // Both directory boxes refresh the URL preview on every keystroke, so it always
            // reflects the current paths.
            this.CheckUrlPreview();   
        }

        private void txtArchivesDirPath_TextChanged(object sender, System.EventArgs e)
        {
            this.CheckUrlPreview();
        }

        private void cbGenBlogFile_CheckedChanged(object sender, System.EventArgs e)
        {
            this.UpdateView();
        }

        private void cbSync_CheckedChanged(object sender, System.EventArgs e)
        {
            this.UpdateView();
        }

        private void cboSyncMethod_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateView();   
        }
        
        /// <summary>
        /// Launches the external browser with the specified url. Used for redirecting to
        /// the help site.
        /// </summary>
        private void OpenExternalBrowser(string url)
        {
            // Any version token in the url is replaced with the running product version, which
            // lets callers pass templated help links.
            url = url.Replace("{$App.Version$}", Application.ProductVersion);
            
            // use the system default protocol handler to launch the browser for the URL given
            System.Diagnostics.Process.Start("explorer.exe", "\"URL:" + url + "\"");
        }

        private void cmdHelp_Click(object sender, System.EventArgs e)
        {
            this.OpenExternalBrowser(HelpUrl);
        }

        private void rdoArchiveAll_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void rdoArchiveByTime_CheckedChanged(object sender, System.EventArgs e)
        {
            // While the form is being reset from the drop's settings, the fields are left alone so
            // loaded values are not overwritten. UpdateView still runs below.
            if (this.bResetting == false)
            {
                // The handler also fires when this button is unchecked. Only the newly selected
                // grouping rewrites the fields.
                if (rdoArchiveByTime.Checked == true)
                {
                    // Assumes the owner drop is an FtpDrop; the cast throws otherwise. If the
                    // saved grouping is already by time, its saved values come back, so toggling
                    // away and back does not lose them.
                    if (((FtpDrop)OwnerDrop).ArchiveGrouping == FtpDrop.GroupArchive.ByTime)
                    {
                        txtArchivePrefix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFilePrefix;
                        txtArchiveSuffix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFileSuffix;
                        txtArchiveFileName.Text = ((FtpDrop)OwnerDrop).ArchiveFileName;
                    }
                    else
                    {
                        // The default name is the date-range token joined to the extension taken
                        // from the blog output file name. Prefix and suffix start empty.
                        txtArchiveFileName.Text = "{$Archive.DateRangeShort$}" + MiscUtil.GetFileExtension(txtBlogOutputFile.Text, false);
                        txtArchivePrefix.Text = "";
                        txtArchiveSuffix.Text = "";
                    }
                }
            }

            this.UpdateView();
        }

        private void rdoArchiveByIndex_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bResetting == false)
            {
                if (rdoArchiveByIndex.Checked == true)
                {
                    if (((FtpDrop)OwnerDrop).ArchiveGrouping == FtpDrop.GroupArchive.ByIndex)
                    {
                        txtArchivePrefix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFilePrefix;
                        txtArchiveSuffix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFileSuffix;
                        txtArchiveFileName.Text = ((FtpDrop)OwnerDrop).ArchiveFileName;
                    }
                    else
                    {
                        // Same pattern as the time grouping, but the default name uses the
                        // index-range token.
                        txtArchiveFileName.Text = "{$Archive.IndexRange$}" + MiscUtil.GetFileExtension(txtBlogOutputFile.Text, false);
                        txtArchivePrefix.Text = "";
                        txtArchiveSuffix.Text = "";
                    }
                }
            }
            this.UpdateView();
        }

        private void ArchivesTab_Click(object sender, System.EventArgs e)
        {
        }

        private void rdoArchiveNoBreakdown_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bResetting == false)
            {
                if (rdoArchiveNoBreakdown.Checked == true)
                {
                    // For a single archive with no breakdown, there is no default token.
                    if (((FtpDrop)OwnerDrop).ArchiveGrouping == FtpDrop.GroupArchive.Single)
                    {
                        txtArchivePrefix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFilePrefix;
                        txtArchiveSuffix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFileSuffix;
                        txtArchiveFileName.Text = ((FtpDrop)OwnerDrop).ArchiveFileName;
                    }
                    else
                    {
                        // Clearing the name fires txtArchiveFileName_TextChanged, which then
                        // selects the inherit option.
                        txtArchiveFileName.Text = "";
                        txtArchivePrefix.Text = "";
                        txtArchiveSuffix.Text = "";
                    }
                }
            }
            this.UpdateView();
        }

        private void txtArchiveFileName_TextChanged(object sender, System.EventArgs e)
        {
            // The text is trimmed first, so a name made only of spaces still counts as empty and
            // selects inherit.
            if (txtArchiveFileName.Text.Trim() != "")
            {
                rdoArchiveFileNameSpecify.Checked = true;
            }
            else
            {
                rdoArchiveFileNameInherit.Checked = true;
            }
        }

        private void rdoArchiveFileNameInherit_CheckedChanged(object sender, System.EventArgs e)
        {
            // Selecting inherit clears the name. The resulting TextChanged sees empty text and
            // re-selects inherit, which is already checked, so the exchange stops there.
            if (rdoArchiveFileNameInherit.Checked == true)
            {
                txtArchiveFileName.Text = "";
            }
        }

        private void rdoArchiveFileNameSpecify_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoArchiveFileNameSpecify.Checked == true)
            {
                // Moves the cursor to the name box so the user can type the name straight away.
                txtArchiveFileName.Focus();
            }
        }

        private void rdoArchiveByCategory_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.bResetting == false)
            {
                if (rdoArchiveByCategory.Checked == true)
                {
                    if (((FtpDrop)OwnerDrop).ArchiveGrouping == FtpDrop.GroupArchive.ByCategory)
                    {
                        txtArchivePrefix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFilePrefix;
                        txtArchiveSuffix.Text = ((FtpDrop)OwnerDrop).ArchiveGroupFileSuffix;
                        txtArchiveFileName.Text = ((FtpDrop)OwnerDrop).ArchiveFileName;
                    }
                    else
                    {
                        // Same pattern again, with the category token as the default name.
                        txtArchiveFileName.Text = "{$Archive.Category$}" + MiscUtil.GetFileExtension(txtBlogOutputFile.Text, false);
                        txtArchivePrefix.Text = "";
                        txtArchiveSuffix.Text = "";
                    }
                }
            }
            this.UpdateView();
        }

        private void txtArchiveIndexFile_TextChanged(object sender, System.EventArgs e)
        {
            // Unlike the archive file name, this text is not trimmed, so whitespace alone selects
            // the specify option.
            if (txtArchiveIndexFile.Text != "")
            {
                rdoSpecifyArchiveIndexFileName.Checked = true;
            }
            else
            {
                rdoInheritArchivePage.Checked = true;
            }
        }

        private void rdoInheritArchivePage_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoInheritArchivePage.Checked == true)
            {
                // Clearing the text triggers txtArchiveIndexFile_TextChanged, which keeps inherit
                // selected.
                txtArchiveIndexFile.Text = "";
            }
        }

        private void rdoSpecifyArchiveIndexFileName_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoSpecifyArchiveIndexFileName.Checked == true)
            {
                txtArchiveIndexFile.Focus();
            }
        }

        private void cmdBrowseArchiveDir_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            // The folder browser opens on the directory currently typed, and cancelling leaves the
            // text box unchanged.
            f.SelectedPath = txtArchiveDir.Text;
            if (f.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            else
            {
                txtArchiveDir.Text = f.SelectedPath;
            }
        }
        #endregion

    }
}
