/*
 * Brings the FTP drop settings panel into line with its current checkbox and radio choices. It
 * steps through the dependent groups in turn: blog page and archive options, article pages, RSS,
 * custom index, FTP connection, and finally the sync URL preview. The method only reads and writes
 * control properties, plus two settings read from the drop objects cast to FtpDrop. Each group's
 * Enabled flag and colours are recomputed from the current check states, so it can be rerun after
 * any toggle. It also writes values in two places: a default article subfolder choice and name,
 * and the sync URL label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Galvirel.Applications.BlogObjects.Publishing.Drops;
using Galvirel.Applications.BlogObjects.Publishing.WinForms;

namespace Galvirel.Applications.BlogObjects.Publishing.Drops.Gui {
	public partial class FtpDropConfig : System.Windows.Forms.UserControl, IDropConfigForm {
		/// <summary>
		/// The outcome depends only on control values at call time. For example, unchecking
		/// cbGenBlog dims the whole blog page block, including the archive settings, whatever
		/// cbGenArchive holds.
		/// </summary>
		private void UpdateView() {
			// BlogPageGroup
			BlogPageGroup.Enabled = cbGenBlog.Checked;
			// BlogPageGroup's controls
			if (!BlogPageGroup.Enabled) {
				// Disabling the group already disables its children. The explicit
				// Control/ControlDark colours here, paired with Window/WindowText in the else
				// branch, keep the two states visually distinct when the checkbox is toggled back
				// and forth.
				txtBlogOutputFile.BackColor = SystemColors.Control;
				txtBlogOutputFile.ForeColor = SystemColors.ControlDark;
				rdoShowArticlesA.ForeColor = SystemColors.ControlDark;
				rdoShowArticlesB.ForeColor = SystemColors.ControlDark;
				rdoShowArticlesC.ForeColor = SystemColors.ControlDark;
				rdoShowArticlesD.ForeColor = SystemColors.ControlDark;
				cboShowArticlesAA.BackColor = SystemColors.Control;
				cboShowArticlesAA.ForeColor = SystemColors.ControlDark;
				txtShowArticlesAC.BackColor = SystemColors.Control;
				txtShowArticlesAC.ForeColor = SystemColors.ControlDark;
				cboShowArticlesAD.BackColor = SystemColors.Control;
				cboShowArticlesAD.ForeColor = SystemColors.ControlDark;
				txtShowArticlesBA.BackColor = SystemColors.Control;
				txtShowArticlesBA.ForeColor = SystemColors.ControlDark;
				cboShowArticlesBB.BackColor = SystemColors.Control;
				cboShowArticlesBB.ForeColor = SystemColors.ControlDark;

				rdoSortByCreateDate.ForeColor = SystemColors.ControlDark;
				rdoSortByModifiedDate.ForeColor = SystemColors.ControlDark;
				rdoSortByPublishDate.ForeColor = SystemColors.ControlDark;
				rdoSortByIndex.ForeColor = SystemColors.ControlDark;
				rdoSortByUI.ForeColor = SystemColors.ControlDark;
				rdoAscending.ForeColor = SystemColors.ControlDark;
				rdoDescending.ForeColor = SystemColors.ControlDark;

				cbGenBlogFile.ForeColor = SystemColors.ControlDark;
				cbGenArchive.ForeColor = SystemColors.ControlDark;

				rdoArchiveInverse.ForeColor = SystemColors.ControlDark;
				rdoArchiveAll.ForeColor = SystemColors.ControlDark;
			} else {
				txtBlogOutputFile.BackColor = SystemColors.Window;
				txtBlogOutputFile.ForeColor = SystemColors.WindowText;
				rdoShowArticlesA.ForeColor = SystemColors.WindowText;
				rdoShowArticlesB.ForeColor = SystemColors.WindowText;
				rdoShowArticlesC.ForeColor = SystemColors.WindowText;
				rdoShowArticlesD.ForeColor = SystemColors.WindowText;
				cboShowArticlesAA.BackColor = SystemColors.Window;
				cboShowArticlesAA.ForeColor = SystemColors.WindowText;
				txtShowArticlesAC.BackColor = SystemColors.Window;
				txtShowArticlesAC.ForeColor = SystemColors.WindowText;
				cboShowArticlesAD.BackColor = SystemColors.Window;
				cboShowArticlesAD.ForeColor = SystemColors.WindowText;
				txtShowArticlesBA.BackColor = SystemColors.Window;
				txtShowArticlesBA.ForeColor = SystemColors.WindowText;
				cboShowArticlesBB.BackColor = SystemColors.Window;
				cboShowArticlesBB.ForeColor = SystemColors.WindowText;

				rdoSortByCreateDate.ForeColor = SystemColors.WindowText;
				rdoSortByModifiedDate.ForeColor = SystemColors.WindowText;
				rdoSortByPublishDate.ForeColor = SystemColors.WindowText;
				rdoSortByIndex.ForeColor = SystemColors.WindowText;
				rdoSortByUI.ForeColor = SystemColors.WindowText;
				rdoAscending.ForeColor = SystemColors.WindowText;
				rdoDescending.ForeColor = SystemColors.WindowText;

				cbGenBlogFile.ForeColor = SystemColors.WindowText;
				cbGenArchive.ForeColor = SystemColors.WindowText;

				// cbGenBlogFileDrops follows cbGenBlogFile only while the blog page group is
				// enabled; when it is disabled, this control keeps whatever Enabled value it last
				// had.
				if (cbGenBlogFile.Checked) {
					cbGenBlogFileDrops.Enabled = true;
				} else {
					cbGenBlogFileDrops.Enabled = false;
				}

				// Archive options are nested under cbGenArchive. Inside, the first checked of the
				// time, index or category radios decides the styling, and the final else covers
				// the case where none of the three is checked.
				if (cbGenArchive.Checked) {
					GenArchiveGroup.Enabled = true;
					rdoArchiveInverse.ForeColor = SystemColors.WindowText;
					rdoArchiveAll.ForeColor = SystemColors.WindowText;
					rdoArchiveByTime.ForeColor = SystemColors.WindowText;
					rdoArchiveByIndex.ForeColor = SystemColors.WindowText;
					BreakdownLabel2.ForeColor = SystemColors.WindowText;
					BreakdownLabel3.ForeColor = SystemColors.WindowText;

					// Archiving by time shows time count and unit as active and dims group size,
					// with the index file box enabled.
					if (rdoArchiveByTime.Checked) {
						ArchiveIndexFileGroupBox.Enabled = true;
						txtArchiveIndexFile.ForeColor = SystemColors.WindowText;
						txtArchiveIndexFile.BackColor = SystemColors.Window;
						BreakdownLabel1.ForeColor = SystemColors.WindowText;
						BreakdownLabel1.ForeColor = SystemColors.WindowText;
						BreakdownLabel4.ForeColor = SystemColors.ControlDark;
						BreakdownLabel5.ForeColor = SystemColors.ControlDark;
						numArchiveTimeCount.ForeColor = SystemColors.WindowText;
						numArchiveTimeCount.BackColor = SystemColors.Window;
						cboArchiveTimeUnit.ForeColor = SystemColors.WindowText;
						cboArchiveTimeUnit.BackColor = SystemColors.Window;
						numArchiveGroupSize.ForeColor = SystemColors.ControlDark;
						numArchiveGroupSize.BackColor = SystemColors.Control;
					} else if (rdoArchiveByIndex.Checked) {
						ArchiveIndexFileGroupBox.Enabled = true;
						txtArchiveIndexFile.ForeColor = SystemColors.WindowText;
						txtArchiveIndexFile.BackColor = SystemColors.Window;
						BreakdownLabel1.ForeColor = SystemColors.ControlDark;
						BreakdownLabel4.ForeColor = SystemColors.WindowText;
						BreakdownLabel5.ForeColor = SystemColors.WindowText;
						numArchiveTimeCount.ForeColor = SystemColors.ControlDark;
						numArchiveTimeCount.BackColor = SystemColors.Control;
						cboArchiveTimeUnit.ForeColor = SystemColors.ControlDark;
						cboArchiveTimeUnit.BackColor = SystemColors.Control;
						numArchiveGroupSize.ForeColor = SystemColors.WindowText;
						numArchiveGroupSize.BackColor = SystemColors.Window;
					} else if (rdoArchiveByCategory.Checked) {
						ArchiveIndexFileGroupBox.Enabled = true;
						txtArchiveIndexFile.ForeColor = SystemColors.WindowText;
						txtArchiveIndexFile.BackColor = SystemColors.Window;
						BreakdownLabel1.ForeColor = SystemColors.ControlDark;
						BreakdownLabel4.ForeColor = SystemColors.ControlDark;
						BreakdownLabel5.ForeColor = SystemColors.ControlDark;
						numArchiveTimeCount.ForeColor = SystemColors.ControlDark;
						numArchiveTimeCount.BackColor = SystemColors.Control;
						cboArchiveTimeUnit.ForeColor = SystemColors.ControlDark;
						cboArchiveTimeUnit.BackColor = SystemColors.Control;
						numArchiveGroupSize.ForeColor = SystemColors.ControlDark;
						numArchiveGroupSize.BackColor = SystemColors.Control;
					} else {
						// With no breakdown radio checked, the index file box itself is disabled
						// along with the breakdown inputs.
						ArchiveIndexFileGroupBox.Enabled = false;
						txtArchiveIndexFile.ForeColor = SystemColors.ControlDark;
						txtArchiveIndexFile.BackColor = SystemColors.Control;
						BreakdownLabel1.ForeColor = SystemColors.ControlDark;
						BreakdownLabel4.ForeColor = SystemColors.ControlDark;
						BreakdownLabel5.ForeColor = SystemColors.ControlDark;
						numArchiveTimeCount.ForeColor = SystemColors.ControlDark;
						numArchiveTimeCount.BackColor = SystemColors.Control;
						cboArchiveTimeUnit.ForeColor = SystemColors.ControlDark;
						cboArchiveTimeUnit.BackColor = SystemColors.Control;
						numArchiveGroupSize.ForeColor = SystemColors.ControlDark;
						numArchiveGroupSize.BackColor = SystemColors.Control;
					}
				} else {
					// With archive generation off, this dims the archive radios it lists,
					// BreakdownLabel1 through 5, and the time and group-size inputs.
					GenArchiveGroup.Enabled = false;
					rdoArchiveInverse.ForeColor = SystemColors.ControlDark;
					rdoArchiveAll.ForeColor = SystemColors.ControlDark;
					rdoArchiveByTime.ForeColor = SystemColors.ControlDark;
					rdoArchiveByIndex.ForeColor = SystemColors.ControlDark;
					BreakdownLabel1.ForeColor = SystemColors.ControlDark;
					BreakdownLabel2.ForeColor = SystemColors.ControlDark;
					BreakdownLabel3.ForeColor = SystemColors.ControlDark;
					BreakdownLabel4.ForeColor = SystemColors.ControlDark;
					BreakdownLabel5.ForeColor = SystemColors.ControlDark;
					numArchiveTimeCount.ForeColor = SystemColors.ControlDark;
					numArchiveTimeCount.BackColor = SystemColors.Control;
					cboArchiveTimeUnit.ForeColor = SystemColors.ControlDark;
					cboArchiveTimeUnit.BackColor = SystemColors.Control;
					numArchiveGroupSize.ForeColor = SystemColors.ControlDark;
					numArchiveGroupSize.BackColor = SystemColors.Control;
				}
			}
			// This sits outside the blog page block, so cbSync tracks cbGenBlogFile even when
			// cbGenBlog is unchecked and that checkbox lies inside a disabled group.
			if (cbGenBlogFile.Checked) {
				cbSync.Enabled = true;
			} else {
				cbSync.Enabled = false;
			}
			// ArticlePagesGroup
			ArticlePagesGroup.Enabled = cbPublishArticles.Checked;
			// Same pattern as the blog page group: the checkbox drives the group's Enabled flag,
			// and colours are set to match.
			if (!ArticlePagesGroup.Enabled) {
				txtArticleOutputDir.BackColor = SystemColors.Control;
				txtArticleOutputDir.ForeColor = SystemColors.ControlDark;

				txtArticleFilePrefix.BackColor = SystemColors.Control;
				txtArticleFilePrefix.ForeColor = SystemColors.ControlDark;
				txtArticleFileSuffix.BackColor = SystemColors.Control;
				txtArticleFileSuffix.ForeColor = SystemColors.ControlDark;
				txtArticleFileExtension.BackColor = SystemColors.Control;
				txtArticleFileExtension.ForeColor = SystemColors.ControlDark;
				rdoArticleNameOptionA.ForeColor = SystemColors.ControlDark;
				rdoArticleNameOptionB.ForeColor = SystemColors.ControlDark;
				rdoArticleNameOptionC.ForeColor = SystemColors.ControlDark;
				txtArticleNameSetting.BackColor = SystemColors.Control;
				txtArticleNameSetting.ForeColor = SystemColors.ControlDark;
				cbCreateArticleSubDir.ForeColor = SystemColors.ControlDark;
				rdoArticleSubDirOptionA.ForeColor = SystemColors.ControlDark;
				txtArticleSubFileName.BackColor = SystemColors.Control;
				txtArticleSubFileName.ForeColor = SystemColors.ControlDark;
				rdoArticleSubDirOptionB.BackColor = SystemColors.Control;
				rdoArticleSubDirOptionB.ForeColor = SystemColors.ControlDark;
				txtArticleSubDirName.BackColor = SystemColors.Control;
				txtArticleSubDirName.ForeColor = SystemColors.ControlDark;
				rdoArticleSubDirOptionC.ForeColor = SystemColors.ControlDark;
				cbUploadBAFile.ForeColor = SystemColors.ControlDark;
			} else {
				txtArticleOutputDir.BackColor = SystemColors.Window;
				txtArticleOutputDir.ForeColor = SystemColors.WindowText;

				txtArticleFilePrefix.BackColor = SystemColors.Window;
				txtArticleFilePrefix.ForeColor = SystemColors.WindowText;
				txtArticleFileSuffix.BackColor = SystemColors.Window;
				txtArticleFileSuffix.ForeColor = SystemColors.WindowText;
				txtArticleFileExtension.BackColor = SystemColors.Window;
				txtArticleFileExtension.ForeColor = SystemColors.WindowText;
				rdoArticleNameOptionA.ForeColor = SystemColors.WindowText;
				rdoArticleNameOptionB.ForeColor = SystemColors.WindowText;
				rdoArticleNameOptionC.ForeColor = SystemColors.WindowText;
				// The name setting text box is usable only when option C is picked; with A or B it
				// is disabled and dimmed.
				if (rdoArticleNameOptionC.Checked) {
					txtArticleNameSetting.Enabled = true;
					txtArticleNameSetting.BackColor = SystemColors.Window;
					txtArticleNameSetting.ForeColor = SystemColors.WindowText;
				} else {
					txtArticleNameSetting.Enabled = false;
					txtArticleNameSetting.BackColor = SystemColors.Control;
					txtArticleNameSetting.ForeColor = SystemColors.ControlDark;
				}

				cbCreateArticleSubDir.ForeColor = SystemColors.WindowText;
				// ArticleSubDirGroup's state and colours follow cbCreateArticleSubDir, but only
				// inside an enabled article pages group.
				if (cbCreateArticleSubDir.Checked) {
					ArticleSubDirGroup.Enabled = true;

					rdoArticleSubDirOptionA.ForeColor = SystemColors.WindowText;
					txtArticleSubFileName.BackColor = SystemColors.Window;
					txtArticleSubFileName.ForeColor = SystemColors.WindowText;
					rdoArticleSubDirOptionB.ForeColor = SystemColors.WindowText;
					txtArticleSubDirName.BackColor = SystemColors.Window;
					txtArticleSubDirName.ForeColor = SystemColors.WindowText;
					rdoArticleSubDirOptionC.ForeColor = SystemColors.WindowText;

					// If subfolders are switched on with no radio chosen, option B is selected and
					// its name is loaded from the owning drop. OwnerDrop must be an FtpDrop, or
					// the cast throws InvalidCastException.
					if (!rdoArticleSubDirOptionA.Checked && !rdoArticleSubDirOptionB.Checked && !rdoArticleSubDirOptionC.Checked) {
						rdoArticleSubDirOptionB.Checked = true;
						txtArticleSubDirName.Text = ((FtpDrop)(OwnerDrop)).ArticleSubdirName;
						// An empty stored name falls back to the "{$Article.Author$}" placeholder,
						// so option B does not start blank.
						if (txtArticleSubDirName.Text == "") {
							txtArticleSubDirName.Text = "{$Article.Author$}";
						}
					}
					// This also covers option B already being checked with its text box emptied.
					// Each call that reaches here refills it with the placeholder, so the field
					// does not stay empty while B is selected.
					if (rdoArticleSubDirOptionB.Checked && txtArticleSubDirName.Text == "") {
						txtArticleSubDirName.Text = "{$Article.Author$}";
					}
				} else {
					// With subfolder creation off, the group is disabled and its radios and text
					// boxes are dimmed; their values are left untouched.
					ArticleSubDirGroup.Enabled = false;

					rdoArticleSubDirOptionA.ForeColor = SystemColors.ControlDark;
					txtArticleSubFileName.BackColor = SystemColors.Control;
					txtArticleSubFileName.ForeColor = SystemColors.ControlDark;
					rdoArticleSubDirOptionB.ForeColor = SystemColors.ControlDark;
					txtArticleSubDirName.BackColor = SystemColors.Control;
					txtArticleSubDirName.ForeColor = SystemColors.ControlDark;
					rdoArticleSubDirOptionC.ForeColor = SystemColors.ControlDark;
				}

				cbUploadBAFile.ForeColor = SystemColors.WindowText;
			}
			// RssGroup
			RssGroup.Enabled = cbGenerateRSS.Checked;
			// RssGroup's controls
			if (!RssGroup.Enabled) {
				// RSS controls dim with the group. When enabled, the browse button returns to
				// ControlText rather than WindowText, unlike the text box and label.
				txtRssOutputFile.BackColor = SystemColors.Control;
				txtRssOutputFile.ForeColor = SystemColors.ControlDark;
				cmdRssOutputFileBrowse.ForeColor = SystemColors.ControlDark;
				lblRssOutputFile.ForeColor = SystemColors.ControlDark;
			} else {
				txtRssOutputFile.BackColor = SystemColors.Window;
				txtRssOutputFile.ForeColor = SystemColors.WindowText;
				cmdRssOutputFileBrowse.ForeColor = SystemColors.ControlText;
				lblRssOutputFile.ForeColor = SystemColors.WindowText;
			}
			// CustomIndexGroup
			CustomIndexGroup.Enabled = cbGenerateIndex.Checked;
			// CustomIndexGroup's controls
			if (!CustomIndexGroup.Enabled) {
				// The custom index group follows cbGenerateIndex, with the same label, text box
				// and button colouring as the RSS group.
				lblOutputFile.ForeColor = SystemColors.ControlDark;
				txtCustomIndexOutputFile.BackColor = SystemColors.Control;
				txtCustomIndexOutputFile.ForeColor = SystemColors.ControlDark;
				cmdCustomIndexOutputFileBrowse.ForeColor = SystemColors.ControlDark;
			} else {
				lblOutputFile.ForeColor = SystemColors.WindowText;
				txtCustomIndexOutputFile.BackColor = SystemColors.Window;
				txtCustomIndexOutputFile.ForeColor = SystemColors.WindowText;
				cmdCustomIndexOutputFileBrowse.ForeColor = SystemColors.ControlText;
			}
			// FtpGroup
			FtpGroup.Enabled = cbUseFtp.Checked;
			// FTP host, port, credentials and destination fields are all styled together from
			// cbUseFtp.
			if (!FtpGroup.Enabled) {
				txtFtpHost.BackColor = SystemColors.Control;
				txtFtpHost.ForeColor = SystemColors.ControlDark;
				txtFtpPort.BackColor = SystemColors.Control;
				txtFtpPort.ForeColor = SystemColors.ControlDark;
				txtFtpUsername.BackColor = SystemColors.Control;
				txtFtpUsername.ForeColor = SystemColors.ControlDark;
				txtFtpPassword.BackColor = SystemColors.Control;
				txtFtpPassword.ForeColor = SystemColors.ControlDark;
				txtFtpBlogDestDir.BackColor = SystemColors.Control;
				txtFtpBlogDestDir.ForeColor = SystemColors.ControlDark;
				txtFtpRssDestDir.BackColor = SystemColors.Control;
				txtFtpRssDestDir.ForeColor = SystemColors.ControlDark;
				txtFtpCustomIndexDestDir.BackColor = SystemColors.Control;
				txtFtpCustomIndexDestDir.ForeColor = SystemColors.ControlDark;
				txtFtpArticlesDestDir.BackColor = SystemColors.Control;
				txtFtpArticlesDestDir.ForeColor = SystemColors.ControlDark;
				txtFtpArchivesDestDir.BackColor = SystemColors.Control;
				txtFtpArchivesDestDir.ForeColor = SystemColors.ControlDark;
			} else {
				txtFtpHost.BackColor = SystemColors.Window;
				txtFtpHost.ForeColor = SystemColors.WindowText;
				txtFtpPort.BackColor = SystemColors.Window;
				txtFtpPort.ForeColor = SystemColors.WindowText;
				txtFtpUsername.BackColor = SystemColors.Window;
				txtFtpUsername.ForeColor = SystemColors.WindowText;
				txtFtpPassword.BackColor = SystemColors.Window;
				txtFtpPassword.ForeColor = SystemColors.WindowText;
				txtFtpBlogDestDir.BackColor = SystemColors.Window;
				txtFtpBlogDestDir.ForeColor = SystemColors.WindowText;
				txtFtpRssDestDir.BackColor = SystemColors.Window;
				txtFtpRssDestDir.ForeColor = SystemColors.WindowText;
				txtFtpCustomIndexDestDir.BackColor = SystemColors.Window;
				txtFtpCustomIndexDestDir.ForeColor = SystemColors.WindowText;
				txtFtpArticlesDestDir.BackColor = SystemColors.Window;
				txtFtpArticlesDestDir.ForeColor = SystemColors.WindowText;
				txtFtpArchivesDestDir.BackColor = SystemColors.Window;
				txtFtpArchivesDestDir.ForeColor = SystemColors.WindowText;
			}

			// cbSync.Checked is read even if cbSync was disabled earlier in this method, so a
			// checked but disabled sync box still produces a URL preview. When it is unchecked,
			// only the method combo is disabled and lblSyncUrl keeps its previous text.
			if (cbSync.Checked) {
				cboSyncMethod.Enabled = true;
				// Only the exact texts "ftp" and "http" update the label; any other combo text
				// leaves lblSyncUrl unchanged.
				switch (cboSyncMethod.Text) {
					case "ftp":
						string sUrl = "ftp://" + txtFtpUsername.Text + ":********@" + txtFtpHost.Text + ":" + txtFtpPort.Text + ((FtpDrop)Drop).FtpBlogPageDir;
						if (sUrl.Substring(sUrl.Length - 1) != "/")
							sUrl = sUrl + "/";
						string sfname = MiscUtil.GetFileName(txtBlogOutputFile.Text);
						// Removes as many trailing characters as GetFileExtension returns for the
						// name, then appends ".blog". If that call yields ".html" for
						// "index.html", the result is "index.blog", and the URL ends
						// "/blog/index.blog".
						sfname = sfname.Substring(0, sfname.Length - MiscUtil.GetFileExtension(sfname, false).Length) + ".blog";
						sUrl = sUrl + sfname;
						lblSyncUrl.Text = sUrl;
						break;
					case "http":
						// The http preview starts from the typed directory path, not from the FTP
						// settings.
						string sUrlHttp = txtBlogFileDirPath.Text;
						// A "/" is appended unless the path already ends in one. For an empty
						// path, LastIndexOf returns -1, which equals Length - 1, so no slash is
						// added and the file name stands alone.
						if (sUrlHttp.LastIndexOf("/") != sUrlHttp.Length - 1) {
							sUrlHttp += "/";
						}
						sUrlHttp += MiscUtil.GetFileName(txtBlogOutputFile.Text);
						// Unlike the ftp branch, this passes true to GetFileExtension and appends
						// "blog" with no leading dot. It trims the combined path-and-name string
						// rather than the bare file name.
						sUrlHttp = sUrlHttp.Substring(0, sUrlHttp.Length - MiscUtil.GetFileExtension(sUrlHttp,true).Length) + "blog";
						lblSyncUrl.Text = sUrlHttp;
						break;
				}
			} else {
				// Disabling the combo does not change its text, so re-checking cbSync brings back
				// the previously chosen method.
				cboSyncMethod.Enabled = false;
			}
		}
	}
}
