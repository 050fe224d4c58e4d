/*
 * Backs the FTP drop's settings panel: it edits an FtpDrop and reports back to its host through
 * the doSave, doCancel, doEditTemplate and doEditScript events. SaveConfig copies every control
 * into the owning drop in one pass, and raises doSave only when no parse failed. Hand-coded groups
 * of option buttons stay mutually exclusive through per-group guard flags plus the shared
 * bResetting flag, and call UpdateView after a change. Edits that affect output paths call
 * CheckUrlPreview. Changing the site URL or blog path rewrites the dependent path boxes, using the
 * text saved in UrlHistory as the old prefix and bUpdatingUrls to stop the rewrites from feeding
 * back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Galvirel.Applications;
using Galvirel.Applications.BlogObjects;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;
using Galvirel.Applications.BlogObjects.Publishing.Drops.Gui;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.Gui
{
	public partial class FtpDropConfig : System.Windows.Forms.UserControl, Galvirel.Applications.BlogObjects.Publishing.WinForms.IDropConfigForm
	{
		/// <summary>
		/// Copies every control on the panel into the owning FtpDrop, then raises doSave. A parse
		/// failure part-way stops the copy and leaves earlier fields written and later ones
		/// unchanged. The error is shown in a message box and doSave is not raised, so the form
		/// stays open for the value to be corrected.
		/// </summary>
		public void SaveConfig()
		{
			try
			{
				// The cast throws when OwnerDrop is not an FtpDrop. That exception lands in the
				// catch below like any parse error, so no field is written and no save is raised.
				FtpDrop OFtpDrop = (FtpDrop) OwnerDrop;
				OFtpDrop.Name = txtDropName.Text;
				OFtpDrop.Description = txtDropDesc.Text;
				OFtpDrop.Url = txtSiteUrl.Text;
				OFtpDrop.BlogPathUrl = txtBlogFileDirPath.Text;
				OFtpDrop.ArticlesPathUrl = txtArticlesDirPath.Text;
				OFtpDrop.ArchivesPathUrl = txtArchivesDirPath.Text;
				OFtpDrop.BlogPageOutputFile = txtBlogOutputFile.Text;
				OFtpDrop.NotifyPowerBlogDotNet = chkNotifyPBNet.Checked;
				OFtpDrop.GenerateBlogPage = cbGenBlog.Checked;

				if (rdoShowArticlesA.Checked)
				{
					OFtpDrop.BlogPageSelectionType = ArticleSelection.SelectionType.RecentDate;
					// int.Parse throws on an empty or non-numeric box; for example "" or "7x" ends
					// the copy here with a message box. Name, description, URLs and the check
					// boxes above have already been written to the drop by then.
					OFtpDrop.BlogPageSelectionValue = int.Parse(txtShowArticlesAC.Text);
					// Enum.Parse runs with ignoreCase true, so the combo text only has to match a
					// member name apart from letter case. Text that matches no member throws and
					// goes to the catch.
					OFtpDrop.BlogPageSelectionUnit = (ArticleSelection.SelectionValueTimeUnit) Enum.Parse(typeof(ArticleSelection.SelectionValueTimeUnit), cboShowArticlesAD.Text, true);
					// Removing " or " turns a two-word combo entry into one member name. For
					// example "First or Last" becomes "FirstLast", which Enum.Parse then matches.
					OFtpDrop.BlogPageSelectionMode = (ArticleSelection.SelectionMode) Enum.Parse(typeof(ArticleSelection.SelectionMode), cboShowArticlesAA.Text.Replace(" or ", ""), true);
				}
				// The four selection buttons are tested one after another, not as an else chain.
				// If none is checked, the drop keeps its previous selection type.
				if (rdoShowArticlesB.Checked)
				{
					OFtpDrop.BlogPageSelectionType = ArticleSelection.SelectionType.RecentCount;
					OFtpDrop.BlogPageSelectionValue = int.Parse(txtShowArticlesBA.Text);
					OFtpDrop.BlogPageSelectionMode = (ArticleSelection.SelectionMode) Enum.Parse(typeof(ArticleSelection.SelectionMode), cboShowArticlesBB.Text.Replace(" or ", ""), true);
				}
				if (rdoShowArticlesC.Checked)
				{
					// The published and user-interface choices write only the selection type.
					// Whatever selection value and mode the drop already held are left as they
					// were.
					OFtpDrop.BlogPageSelectionType = ArticleSelection.SelectionType.Published;
				}
				if (rdoShowArticlesD.Checked)
				{
					OFtpDrop.BlogPageSelectionType = ArticleSelection.SelectionType.User;
				}

				// As with the selection type, an unchecked sort group writes nothing, and the drop
				// keeps its earlier sort type.
				if (rdoSortByCreateDate.Checked)
				{
					OFtpDrop.BlogPageSortType = ArticleSelection.SortType.CreateDate;
				}
				if (rdoSortByModifiedDate.Checked)
				{
					OFtpDrop.BlogPageSortType = ArticleSelection.SortType.ModifyDate;
				}
				if (rdoSortByPublishDate.Checked)
				{
					OFtpDrop.BlogPageSortType = ArticleSelection.SortType.PublishDate;
				}
				if (rdoSortByIndex.Checked)
				{
					OFtpDrop.BlogPageSortType = ArticleSelection.SortType.Index;
				}
				if (rdoSortByUI.Checked)
				{
					OFtpDrop.BlogPageSortType = ArticleSelection.SortType.User;
				}

				// Only Ascending is tested, so the direction falls to Descending whenever
				// Ascending is unchecked, including when neither button is checked.
				if (rdoAscending.Checked)
				{
					OFtpDrop.BlogPageSortDirection = ArticleSelection.SortDirection.Ascending;
				}
				else
				{
					OFtpDrop.BlogPageSortDirection = ArticleSelection.SortDirection.Descending;
				}

				OFtpDrop.GenerateBlogFile = cbGenBlogFile.Checked;
				OFtpDrop.GenerateBlogFileDrops = cbGenBlogFileDrops.Checked;
				OFtpDrop.GenerateArchive = cbGenArchive.Checked;

				// Archive details are written only while archiving is enabled. With the box
				// cleared, GenerateArchive becomes false, but the drop's older archive names,
				// grouping and folders stay as they were.
				if (cbGenArchive.Checked)
				{
					if (rdoArchiveAll.Checked)
					{
						OFtpDrop.ArchiveSelection = FtpDrop.ArchiveSelectionTypes.All;
					}
					else
					{
						OFtpDrop.ArchiveSelection = FtpDrop.ArchiveSelectionTypes.Inverse;
					}

					// Only the two archive file names are trimmed; the other text boxes are stored
					// exactly as typed.
					OFtpDrop.ArchiveFileName = txtArchiveFileName.Text.Trim();
					OFtpDrop.ArchiveIndexFileName = txtArchiveIndexFile.Text.Trim();

					if (rdoArchiveByCategory.Checked)
					{
						OFtpDrop.ArchiveGrouping = FtpDrop.GroupArchive.ByCategory;
					}
					if (rdoArchiveByTime.Checked)
					{
						OFtpDrop.ArchiveGrouping = FtpDrop.GroupArchive.ByTime;
						// NumericUpDown.Value is a decimal, and the cast drops any fraction. For
						// example, 2.7 is stored as 2.
						OFtpDrop.ArchiveGroupDepth = (int) numArchiveTimeCount.Value;
						// The combo's order maps to units by position: 0 Day, 1 Week, 2 Month, 3
						// Year. No selection (-1) or any other index matches no case and leaves
						// the unit unchanged.
						switch (cboArchiveTimeUnit.SelectedIndex)
						{
							case 0:
								OFtpDrop.ArchiveGroupingElapseUnit = FtpDrop.ArchiveElapseUnit.Day;
								break;
							case 1:
								OFtpDrop.ArchiveGroupingElapseUnit = FtpDrop.ArchiveElapseUnit.Week;
								break;
							case 2:
								OFtpDrop.ArchiveGroupingElapseUnit = FtpDrop.ArchiveElapseUnit.Month;
								break;
							case 3:
								OFtpDrop.ArchiveGroupingElapseUnit = FtpDrop.ArchiveElapseUnit.Year;
								break;
						}
					}
					if (rdoArchiveByIndex.Checked)
					{
						OFtpDrop.ArchiveGrouping = FtpDrop.GroupArchive.ByIndex;
						// Group by time and group by index both store their size in
						// ArchiveGroupDepth, read from different spinners. So the last grouping
						// written decides what the number means.
						OFtpDrop.ArchiveGroupDepth = (int) numArchiveGroupSize.Value;
					}
					if (rdoArchiveNoBreakdown.Checked)
					{
						OFtpDrop.ArchiveGrouping = FtpDrop.GroupArchive.Single;
					}
					OFtpDrop.ArchivesLocalDir = txtArchiveDir.Text;
					OFtpDrop.ArchiveGroupFilePrefix = txtArchivePrefix.Text;
					OFtpDrop.ArchiveGroupFileSuffix = txtArchiveSuffix.Text;
				}

				OFtpDrop.GenerateArticles = cbPublishArticles.Checked;
				OFtpDrop.ArticlesLocalDir = txtArticleOutputDir.Text;
				OFtpDrop.ArticleFilePrefix = txtArticleFilePrefix.Text;
				OFtpDrop.ArticleFileSuffix = txtArticleFileSuffix.Text;
				OFtpDrop.ArticleFileExt = txtArticleFileExtension.Text;

				// If none of the naming buttons is checked, the drop keeps its previous naming
				// option.
				if (rdoArticleNameOptionA.Checked)
				{
					OFtpDrop.ArticleAutoNameOption = FtpDrop.FileNamingOption.ById;
				}
				if (rdoArticleNameOptionB.Checked)
				{
					OFtpDrop.ArticleAutoNameOption = FtpDrop.FileNamingOption.ByTitle;
				}
				if (rdoArticleNameOptionC.Checked)
				{
					OFtpDrop.ArticleAutoNameOption = FtpDrop.FileNamingOption.ByVal;
				}

				// All three naming texts are stored whatever option is chosen. Which of them
				// matters depends on the naming options set around them.
				OFtpDrop.ArticleFileName = txtArticleNameSetting.Text;
				OFtpDrop.ArticleSubdirName = txtArticleSubDirName.Text;
				OFtpDrop.ArticleSubFileName = txtArticleSubFileName.Text;
				
				// When the subdirectory box is unchecked, None is set and the option buttons are
				// not read.
				if (! cbCreateArticleSubDir.Checked)
				{
					OFtpDrop.ArticleSubdirNamingOption = FtpDrop.SubdirectoryNamingOption.None;

				}
				else if (rdoArticleSubDirOptionA.Checked)
				{
					OFtpDrop.ArticleSubdirNamingOption = FtpDrop.SubdirectoryNamingOption.Directory;
				}
				else if (rdoArticleSubDirOptionB.Checked)
				{
					OFtpDrop.ArticleSubdirNamingOption = FtpDrop.SubdirectoryNamingOption.Defined;
				}
				else if (rdoArticleSubDirOptionC.Checked)
				{
					OFtpDrop.ArticleSubdirNamingOption = FtpDrop.SubdirectoryNamingOption.Both;
				}

				// The rest of the settings are written in one straight run, so a failure in the
				// port parse below leaves everything above it already saved.
				OFtpDrop.GenerateArticleBAFile = cbUploadBAFile.Checked;

				OFtpDrop.GenerateRSS = cbGenerateRSS.Checked;
				OFtpDrop.RSSLocalFile = txtRssOutputFile.Text;
	
				OFtpDrop.GenerateCustomIndex = cbGenerateIndex.Checked;
				OFtpDrop.CustomIndexLocalFile = txtCustomIndexOutputFile.Text;

				OFtpDrop.FtpUpload = cbUseFtp.Checked;
				OFtpDrop.FtpHost = txtFtpHost.Text;
				// An empty or non-numeric port throws here. The password, the FTP folders and the
				// sync settings that follow are then not written.
				OFtpDrop.FtpPort = int.Parse(txtFtpPort.Text);
				OFtpDrop.LoginId = txtFtpUsername.Text;
				OFtpDrop.Password.DecodedValue = txtFtpPassword.Text;
				OFtpDrop.FtpBlogPageDir = txtFtpBlogDestDir.Text;
				OFtpDrop.FtpRssDir = txtFtpRssDestDir.Text;
				OFtpDrop.FtpCustomIndexDir = txtFtpCustomIndexDestDir.Text;
				OFtpDrop.FtpArticlesDir = txtFtpArticlesDestDir.Text;
				OFtpDrop.FtpArchivesDir = txtFtpArchivesDestDir.Text;
				OFtpDrop.SynchronizeOnLoad = cbSync.Checked;
				// The sync method is parsed from the combo's text, case-insensitively. Text that
				// names no SyncMethod member throws, and doSave is not raised.
				OFtpDrop.SynchronizeMethod = (FtpDrop.SyncMethod) Enum.Parse(typeof(FtpDrop.SyncMethod), cboSyncMethod.Text, true);
			}
			catch (Exception ex)
			{
				// Returning here skips doSave, so the host sees no save event for a failed copy.
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The null check skips the event when the host has not subscribed.
			if(doSave != null)
			{
				doSave(this, new EventArgs());
			}
		}

		/// <summary>
		/// SaveConfig shows its own errors and doesn't return a result; after a failed save the
		/// form stays open, not cancelled.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			SaveConfig();
			// This is set after SaveConfig returns, so it is false even when the save failed and
			// showed an error.
			bCancel = false;
		}

		/// <summary>
		/// Shared by the Cancel button and the Escape key, so both paths set the same state and
		/// raise the same event.
		/// </summary>
		private void Cancel_Click()
		{
			// bCancel is set before doCancel is raised, so handlers of that event already see the
			// cancelled state.
			bCancel = true;
			if(doCancel != null)
			{
				doCancel(this, new EventArgs());
			}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Cancel_Click();
		}

		private void DropConfigForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape is handled on key release and goes through the same path as the Cancel
			// button.
			if(e.KeyCode == Keys.Escape)
			{
				Cancel_Click();
			}
		}

		private void cmdShowTemplateEditor_Click(object sender, System.EventArgs e)
		{
			// The editors are opened by the host; the panel only raises the request when something
			// is subscribed.
			if(doEditTemplate != null)
				doEditTemplate(this, new DescribedEventArgs(""));
		}

		private void cmdShowScriptEditor_Click(object sender, System.EventArgs e)
		{
			if(doEditScript != null)
				doEditScript(this, new DescribedEventArgs(""));
		}

		/// <summary>
		/// Mirrors the name into the heading label on every text change, with no fallback for an
		/// empty name.
		/// </summary>
		private void txtDropName_TextChanged(object sender, System.EventArgs e)
		{
			DropNameLabel.Text = txtDropName.Text;
		}

		private void txtDropName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Unlike the TextChanged handler, this one fills an empty name with the drop's runtime
			// type name. A key release therefore replaces a blank heading with that type name.
			DropNameLabel.Text = txtDropName.Text;

			if(DropNameLabel.Text == "")
			{
				DropNameLabel.Text = OwnerDrop.GetType().Name;
			}
		}
		#region UI Views
		/// <summary>
		/// The check boxes in this region only refresh the enabled state of the dependent controls
		/// through UpdateView.
		/// </summary>
		private void cbPublishArticles_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		private void rdoArticleNameOptionA_CheckedChanged(object sender, System.EventArgs e)
		{
			// The preview is refreshed on every change, including when a button is being
			// unchecked. The exclusivity work below runs only when this button becomes checked.
			CheckUrlPreview();
			// Unchecking the siblings fires their own CheckedChanged handlers. The guard flag,
			// together with their Checked state being false, stops those handlers from unchecking
			// anything in return. bResetting skips this work while the form is being reset.
			if(!bRdoArticleNameOptionChanging && !bResetting && rdoArticleNameOptionA.Checked)
			{
				bRdoArticleNameOptionChanging = true;
				rdoArticleNameOptionB.Checked = false;
				rdoArticleNameOptionC.Checked = false;
				// The flag is cleared before UpdateView, so the group reacts normally again once
				// the siblings are off.
				bRdoArticleNameOptionChanging = false;
				UpdateView();
			}
		}

		private void rdoArticleNameOptionB_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
			if(!bRdoArticleNameOptionChanging && !bResetting && rdoArticleNameOptionB.Checked)
			{
				bRdoArticleNameOptionChanging = true;
				rdoArticleNameOptionA.Checked = false;
				rdoArticleNameOptionC.Checked = false;
				bRdoArticleNameOptionChanging = false;
				UpdateView();
			}
		}

		private void rdoArticleNameOptionC_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
			if(!bRdoArticleNameOptionChanging && !bResetting && rdoArticleNameOptionC.Checked)
			{
				bRdoArticleNameOptionChanging = true;
				rdoArticleNameOptionA.Checked = false;
				rdoArticleNameOptionB.Checked = false;
				bRdoArticleNameOptionChanging = false;
				UpdateView();
			}
		}

		/// <summary>
		/// The subfolder option group follows the same pattern as the naming group, with its own
		/// guard flag so the two groups do not block each other.
		/// </summary>
		private void rdoArticleSubDirOptionA_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
			if(!bRdoArticleSubDirOptionChanging && !bResetting && rdoArticleSubDirOptionA.Checked)
			{
				bRdoArticleSubDirOptionChanging = true;
				rdoArticleSubDirOptionB.Checked = false;
				rdoArticleSubDirOptionC.Checked = false;
				bRdoArticleSubDirOptionChanging = false;
				UpdateView();
			}
		}

		private void rdoArticleSubDirOptionB_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
			if(!bRdoArticleSubDirOptionChanging && !bResetting && rdoArticleSubDirOptionB.Checked)
			{
				bRdoArticleSubDirOptionChanging = true;
				rdoArticleSubDirOptionA.Checked = false;
				rdoArticleSubDirOptionC.Checked = false;
				bRdoArticleSubDirOptionChanging = false;
				UpdateView();
			}
		}

		private void rdoArticleSubDirOptionC_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
			if(!bRdoArticleSubDirOptionChanging && !bResetting && rdoArticleSubDirOptionC.Checked)
			{
				bRdoArticleSubDirOptionChanging = true;
				rdoArticleSubDirOptionA.Checked = false;
				rdoArticleSubDirOptionB.Checked = false;
				bRdoArticleSubDirOptionChanging = false;
				UpdateView();
			}
		}

		/// <summary>
		/// Selection options A to D form a four-way group guarded by bRdoShowArticlesChanging.
		/// Checking any one clears the other three and then refreshes the view once.
		/// </summary>
		private void rdoShowArticlesA_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoShowArticlesChanging && !bResetting && rdoShowArticlesA.Checked)
			{
				bRdoShowArticlesChanging = true;
				rdoShowArticlesB.Checked = false;
				rdoShowArticlesC.Checked = false;
				rdoShowArticlesD.Checked = false;
				bRdoShowArticlesChanging = false;
				UpdateView();
			}
		}

		private void rdoShowArticlesB_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoShowArticlesChanging && !bResetting && rdoShowArticlesB.Checked)
			{
				bRdoShowArticlesChanging = true;
				rdoShowArticlesA.Checked = false;
				rdoShowArticlesC.Checked = false;
				rdoShowArticlesD.Checked = false;
				bRdoShowArticlesChanging = false;
				UpdateView();
			}
		}

		private void rdoShowArticlesC_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoShowArticlesChanging && !bResetting && rdoShowArticlesC.Checked)
			{
				bRdoShowArticlesChanging = true;
				rdoShowArticlesA.Checked = false;
				rdoShowArticlesB.Checked = false;
				rdoShowArticlesD.Checked = false;
				bRdoShowArticlesChanging = false;
				UpdateView();
			}
		}

		private void rdoShowArticlesD_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoShowArticlesChanging && !bResetting && rdoShowArticlesD.Checked)
			{
				bRdoShowArticlesChanging = true;
				rdoShowArticlesA.Checked = false;
				rdoShowArticlesB.Checked = false;
				rdoShowArticlesC.Checked = false;
				bRdoShowArticlesChanging = false;
				UpdateView();
			}
		}

		/// <summary>
		/// The five sort buttons form one group guarded by bRdoSortByChanging. Each handler clears
		/// the other four before refreshing.
		/// </summary>
		private void rdoSortByCreateDate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoSortByChanging && !bResetting && rdoSortByCreateDate.Checked)
			{
				bRdoSortByChanging = true;
				rdoSortByModifiedDate.Checked = false;
				rdoSortByPublishDate.Checked = false;
				rdoSortByIndex.Checked = false;
				rdoSortByUI.Checked = false;
				bRdoSortByChanging = false;
				UpdateView();
			}
		}

		private void rdoSortByModifiedDate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoSortByChanging && !bResetting && rdoSortByModifiedDate.Checked)
			{
				bRdoSortByChanging = true;
				rdoSortByCreateDate.Checked = false;
				rdoSortByPublishDate.Checked = false;
				rdoSortByIndex.Checked = false;
				rdoSortByUI.Checked = false;
				bRdoSortByChanging = false;
				UpdateView();
			}
		}

		private void rdoSortByPublishDate_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoSortByChanging && !bResetting && rdoSortByPublishDate.Checked)
			{
				bRdoSortByChanging = true;
				rdoSortByCreateDate.Checked = false;
				rdoSortByModifiedDate.Checked = false;
				rdoSortByIndex.Checked = false;
				rdoSortByUI.Checked = false;
				bRdoSortByChanging = false;
				UpdateView();
			}
		}

		private void rdoSortByIndex_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoSortByChanging && !bResetting && rdoSortByIndex.Checked)
			{
				bRdoSortByChanging = true;
				rdoSortByCreateDate.Checked = false;
				rdoSortByModifiedDate.Checked = false;
				rdoSortByPublishDate.Checked = false;
				rdoSortByUI.Checked = false;
				bRdoSortByChanging = false;
				UpdateView();
			}
		}

		private void rdoSortByUI_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoSortByChanging && !bResetting && rdoSortByUI.Checked)
			{
				bRdoSortByChanging = true;
				rdoSortByCreateDate.Checked = false;
				rdoSortByModifiedDate.Checked = false;
				rdoSortByPublishDate.Checked = false;
				rdoSortByIndex.Checked = false;
				bRdoSortByChanging = false;
				// Sorting by UI forces the user-interface selection. Checking D here runs
				// rdoShowArticlesD_CheckedChanged, which unchecks A, B and C. UpdateView then runs
				// again in this handler.
				rdoShowArticlesD.Checked = true;
				UpdateView();
			}
		}

		/// <summary>
		/// The two direction buttons form a pair: checking one clears the other under
		/// bRdoDirectionChanging.
		/// </summary>
		private void rdoAscending_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoDirectionChanging && !bResetting && rdoAscending.Checked)
			{
				bRdoDirectionChanging = true;
				rdoDescending.Checked = false;
				bRdoDirectionChanging = false;
				UpdateView();
			}
		}

		private void rdoDescending_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!bRdoDirectionChanging && !bResetting && rdoDescending.Checked)
			{
				bRdoDirectionChanging = true;
				rdoAscending.Checked = false;
				bRdoDirectionChanging = false;
				UpdateView();
			}
		}

		private void cbGenBlog_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		private void cbGenArchive_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		/// <summary>
		/// The subfolder box changes the article URL shape, so the preview is refreshed as well as
		/// the enabled state.
		/// </summary>
		private void cbCreateArticleSubDir_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
			UpdateView();
		}

		private void cbGenerateRSS_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateView();
		}

		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateView();
		}
		#endregion
		#region Url Preview
		/// <summary>
		/// Each output-name box refreshes the preview on both TextChanged and KeyUp, so every edit
		/// reaches CheckUrlPreview.
		/// </summary>
		private void txtBlogOutputFile_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtBlogOutputFile_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleNameSetting_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleNameSetting_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleSubFileName_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleSubFileName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleSubDirName_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleSubDirName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleFilePrefix_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleFilePrefix_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleFileSuffix_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleFileSuffix_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleFileExtension_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtArticleFileExtension_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtRssOutputFile_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtRssOutputFile_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}
		
		private void txtCustomIndexOutputFile_TextChanged(object sender, System.EventArgs e)
		{
			CheckUrlPreview();
		}

		private void txtCustomIndexOutputFile_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CheckUrlPreview();
		}
		#endregion
		#region Smart Editing
		private void txtSiteUrl_Enter(object sender, System.EventArgs e)
		{
			if(txtSiteUrl.Text == "http:// ... /")
			{
				// The text is written back unchanged before the selection is set.
				txtSiteUrl.Text = "http:// ... /";
				txtSiteUrl.SelectionStart = 7;
				txtSiteUrl.SelectionLength = 6;
			}
		}

		private void txtBlogFileDirPath_Enter(object sender, System.EventArgs e)
		{
			if(txtBlogFileDirPath.Text == "http:// ... /")
			{
				txtBlogFileDirPath.Text = "http:// ... /";
				txtBlogFileDirPath.SelectionStart = 7;
				txtBlogFileDirPath.SelectionLength = 6;
			}
		}

		private void txtArticlesDirPath_Enter(object sender, System.EventArgs e)
		{
			if(txtArticlesDirPath.Text == "http:// ... /articles/")
			{
				txtArticlesDirPath.Text = "http:// ... /articles/";
				txtArticlesDirPath.SelectionStart = 7;
				// Here the length is 5, so only " ... " is selected. The trailing "/articles/" is
				// kept and the host is typed in front of it.
				txtArticlesDirPath.SelectionLength = 5;
			}
		}

		private void txtArchivesDirPath_Enter(object sender, System.EventArgs e)
		{
			if(txtArchivesDirPath.Text == "http:// ... /archives/")
			{
				txtArchivesDirPath.Text = "http:// ... /archives/";
				txtArchivesDirPath.SelectionStart = 7;
				txtArchivesDirPath.SelectionLength = 5;
			}
		}

		private void cboShowArticlesAA_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Editing any value of option A checks its button. Through
			// rdoShowArticlesA_CheckedChanged, that also clears B, C and D.
			rdoShowArticlesA.Checked = true;
		}

		private void txtShowArticlesAC_TextChanged(object sender, System.EventArgs e)
		{
			rdoShowArticlesA.Checked = true;
		}

		private void cboShowArticlesAD_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			rdoShowArticlesA.Checked = true;
		}

		private void txtShowArticlesBA_TextChanged(object sender, System.EventArgs e)
		{
			// Option B's value controls select option B the same way.
			rdoShowArticlesB.Checked = true;
		}

		private void cboShowArticlesBB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			rdoShowArticlesB.Checked = true;
		}
		
		/// <summary>
		/// Records a box's current text as the prefix that UpdateUrls will look for on the next
		/// change. A new entry is added when the lookup gives null; otherwise the stored text is
		/// replaced.
		/// </summary>
		private void PrepUrlHistory(TextBox ctrl)
		{
			if (UrlHistory[ctrl] == null)
			{
				UrlHistory.Add(ctrl, ctrl.Text);
			}
			else
			{
				UrlHistory[ctrl] = ctrl.Text;
			}
		}

		/// <summary>
		/// Rewrites the dependent path boxes when a leading URL changes. Example: with the former
		/// site URL "abc" and a blog path of "abc/blog/", typing "xyz" into the site box makes the
		/// blog path "xyz/blog/".
		/// </summary>
		private void UpdateUrls(TextBox ctrl)
		{
			// This must be read before PrepUrlHistory stores the new text. The TextChanged
			// handlers therefore call UpdateUrls first, and swapping that order would make the
			// former prefix equal the new text.
			string urlFormer = (string) UrlHistory[ctrl];
			
			// The site URL feeds the blog, articles and archives boxes. The blog path feeds only
			// articles and archives. With no recorded former text nothing is rewritten, and the
			// first change only records history.
			if ((ctrl == txtSiteUrl) && (urlFormer != null) && !bUpdatingUrls)
			{
				// Writing the dependent boxes fires their TextChanged handlers. Their own
				// UpdateUrls call then does nothing because this flag is set, and they only record
				// their new text as history.
				bUpdatingUrls = true;
				try
				{
					string s = txtBlogFileDirPath.Text;

					// Substring throws when the path is shorter than the former prefix. The empty
					// catch then leaves that box untouched. A path that does not start with the
					// prefix is written back unchanged.
					if (s.Substring(0, urlFormer.Length) == urlFormer)
					{
						s = ctrl.Text + s.Substring(urlFormer.Length);
					}
					txtBlogFileDirPath.Text = s;
				}
				catch {}
				try
				{
					string s = txtArticlesDirPath.Text;
					if (s.Substring(0, urlFormer.Length) == urlFormer)
					{
						s = ctrl.Text + s.Substring(urlFormer.Length);
					}
					txtArticlesDirPath.Text = s;
				}
				catch {}
				try
				{
					string s = txtArchivesDirPath.Text;

					if (s.Substring(0, urlFormer.Length) == urlFormer)
					{
						s = ctrl.Text + s.Substring(urlFormer.Length);
					}
					txtArchivesDirPath.Text = s;
				}
				catch {}
				// Each rewrite has its own empty catch, so the flag is always cleared here, and a
				// failure in one box does not stop the others.
				bUpdatingUrls = false;
			}
			else if ((ctrl == txtBlogFileDirPath) && (urlFormer != null) && !bUpdatingUrls)
			{
				bUpdatingUrls = true;
				try
				{
					string s = txtArticlesDirPath.Text;
					if (s.Substring(0, urlFormer.Length) == urlFormer)
					{
						s = ctrl.Text + s.Substring(urlFormer.Length);
					}
					txtArticlesDirPath.Text = s;
				}
				catch {}
				try
				{
					string s = txtArchivesDirPath.Text;

					if (s.Substring(0, urlFormer.Length) == urlFormer)
					{
						s = ctrl.Text + s.Substring(urlFormer.Length);
					}
					txtArchivesDirPath.Text = s;
				}
				catch {}
				bUpdatingUrls = false;
			}
		
		}

		private void txtSiteUrl_TextChanged(object sender, System.EventArgs e)
		{
			UpdateUrls(txtSiteUrl);
			// History is stored after UpdateUrls, so the next change compares against this text.
			PrepUrlHistory(txtSiteUrl);
			CheckUrlPreview();
		}

		private void txtSiteUrl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The first key press records the starting text, so the first typed change already has
			// a former prefix to replace.
			if (UrlHistory[txtSiteUrl] == null)
			{
				PrepUrlHistory(txtSiteUrl);
			}
		}

		private void txtBlogFileDirPath_TextChanged(object sender, System.EventArgs e)
		{
			UpdateUrls(txtBlogFileDirPath);
			PrepUrlHistory(txtBlogFileDirPath);
			CheckUrlPreview();
		}

		private void txtBlogFileDirPath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (UrlHistory[txtBlogFileDirPath] == null)
			{
				PrepUrlHistory(txtBlogFileDirPath);
			}
		}

		private void cmdBlogOutputFileBrowse_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Blog output file";
			dlg.Filter = "All files (*.*)|*.*";
			// The dialog opens in the application's user folder unless the file name set below
			// carries its own folder.
			dlg.InitialDirectory = Globals.AppUserPath;
			try
			{
				// Setting FileName can throw on text the dialog rejects. That error is ignored,
				// and the dialog opens with no name.
				dlg.FileName = txtBlogOutputFile.Text;
			}
			catch {}
			// Any result other than Cancel copies the chosen name into the box, which in turn
			// refreshes the preview.
			if (dlg.ShowDialog() != DialogResult.Cancel)
			{
				txtBlogOutputFile.Text = dlg.FileName;
			}
		}

		private void cmdArticleOutputDirBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.ShowNewFolderButton = true;
			dlg.Description = "Article pages output directory";
			try
			{
				// The folder dialog starts at the blog output file's folder, taken as the text
				// before the last backslash. For example, "C:\site\index.html" gives "C:\site".
				// With no backslash, LastIndexOf returns -1, Substring throws, and the dialog
				// opens at its default.
				dlg.SelectedPath = txtBlogOutputFile.Text.Substring(0, txtBlogOutputFile.Text.LastIndexOf("\\"));
			}
			catch {}
			if (dlg.ShowDialog() != DialogResult.Cancel)
			{
				txtArticleOutputDir.Text = dlg.SelectedPath;
			}
		}

		private void cmdRssOutputFileBrowse_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "RSS output file";
			// The XML filter is listed first, so it is the one selected when the dialog opens.
			dlg.Filter = "XML Files (*.xml)|*.xml|All files (*.*)|*.*";		
			dlg.InitialDirectory = Globals.AppUserPath;
			try
			{
				dlg.FileName = txtRssOutputFile.Text;
			}
			catch {}
			if (dlg.ShowDialog() != DialogResult.Cancel)
			{
				txtRssOutputFile.Text = dlg.FileName;
			}
		}
		#endregion
	}
}
