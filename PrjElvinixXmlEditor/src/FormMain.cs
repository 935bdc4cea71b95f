/*
 * Runs the main editor window, where the user builds tabs of buttons, edits them, and reads and
 * writes them as an XML file. Loading goes through the custom tab control and is asynchronous.
 * StartLoadXml disables the form and passes FinishLoadXml as the callback. That callback creates
 * the buttons with button_MouseUp as their handler, then enables the form again. mLastPath is
 * shared by reload and overwrite save, and only a load sets it. SaveXml writes each tab's actions
 * by hand as indented XML, leaving out default values. Dropping media files on the tab control
 * creates a new button whose command lines point to those files.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PrjElvinixEffect;

namespace PrjElvinixXmlEditor
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Path of the last file passed to StartLoadXml. It stays empty until a load starts, and
		/// while it is empty, reload and overwrite save show an error and stop. Save As writes
		/// elsewhere without changing it.
		/// </summary>
		private string mLastPath = "";

		public FormMain()
		{
			InitializeComponent();

			FileVersionInfo clFVI = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

			Text = string.Format("ニコ生XmlEditor - {0}.{1}.{2}", clFVI.FileMajorPart, clFVI.FileMinorPart, clFVI.FileBuildPart);

			// The Open and Save As dialogs later start in the folder given by ClsTool.GetBasePath.
			ClsTool.SetBasePath(Assembly.GetExecutingAssembly().Location);
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs on every close and does not cancel it, so the close waits for this call to
			// return.
			tabControl.ThreadWaitFinish();
		}

		/// <summary>
		/// Writes one element on its own line as head, start tag, value and end tag. The value is
		/// escaped here, once, for XML.
		/// </summary>
		private void WriteLine(StreamWriter clWriter, string clHead, string clTag, string clName)
		{
			// For example, head "\t\t", tag "name" and value "A&B" give the line
			// "\t\t<name>A&amp;B</name>".
			clWriter.WriteLine(string.Format("{0}<{1}>{2}</{1}>", clHead, clTag, System.Security.SecurityElement.Escape(clName)));
		}

		/// <summary>
		/// Reload entry point: it reuses mLastPath instead of asking for a file.
		/// </summary>
		private void StartLoadXml()
		{
			if (mLastPath == null || mLastPath == "")
			{
				MessageBox.Show("エフェクトの再読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			StartLoadXml(mLastPath);
		}

		private void StartLoadXml(string clPath)
		{
			// The whole form stays disabled until FinishLoadXml runs, so the user cannot edit tabs
			// while they are loading.
			Enabled			=	false;

			// Set before the load runs, so a reload after a failed load retries the same path.
			mLastPath = clPath;
			tabControl.LoadXml(clPath, false, new EventHandler(FinishLoadXml));
		}

		private void FinishLoadXml(object sender, EventArgs e)
		{
			// Loaded buttons get button_MouseUp, so a left click edits them and a right click
			// deletes them, just like buttons added by hand.
			tabControl.MakeButton(null, new MouseEventHandler(button_MouseUp));

			Enabled							=	true;
			ToolStripMenuItem_ReLoad.Enabled	=	true;
			// Adding a button needs a tab to hold it, so an empty file leaves that command
			// disabled.
			button_NewButton.Enabled		=  	(tabControl.TabCount > 0);
		}

		private void SaveXml()
		{
			if (mLastPath == null || mLastPath == "")
			{
				MessageBox.Show("エフェクトの上書き保存に失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			SaveXml(mLastPath);
		}

		/// <summary>
		/// Builds the whole file from the tab control's data, so anything else in an existing file
		/// is lost on save.
		/// </summary>
		private void SaveXml(string clPath)
		{
			ArrayList		clTabList;

			clTabList		=	tabControl.GetTabList();

			if (clTabList == null)
				return;

			bool				clExists;
			DialogResult		clResult		=	DialogResult.None;
			clExists	=	File.Exists(clPath);

			// Only an existing file triggers the Yes/No/Cancel question; a new path counts as Yes,
			// and any answer other than Yes stops the save.
			if (clExists == true)
			{
				//上書き？
				clResult	=	MessageBox.Show("" + clPath + "" + Environment.NewLine + "上書きします。" + Environment.NewLine + "よろしいですか？" + Environment.NewLine + "※上書きするとコメントが消えます。", "質問", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			}
			else
			{
				clResult	=	DialogResult.Yes;
			}

			if (clResult !=	DialogResult.Yes) return;

			try
			{
				// Append is false, so an existing file is truncated, and Encoding.UTF8 writes a
				// byte order mark first.
				using (StreamWriter clWriter = new StreamWriter(clPath, false, Encoding.UTF8))
				{
					//ヘッダ
					clWriter.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>");
					clWriter.WriteLine("<SaveData>");

					string			clBuf;
					int				clIdx;

					foreach (ClsTab clTab in clTabList)
					{
						ArrayList			clActList;
						clActList		=	clTab.GetActAll();

						// A tab whose action list is null is left out entirely, including its
						// name.
						if (clActList != null)
						{
							clWriter.WriteLine("\t<tab>");
							WriteLine(clWriter, "\t\t", "name", clTab.GetName());

							foreach (ClsAction clAction in clActList)
							{
								if (clAction != null)
								{
									clWriter.WriteLine("\t\t<btn>");
									WriteLine(clWriter, "\t\t\t", "name", clAction.mName);

									// Values equal to these defaults (layer 3, width 75, height
									// 44, ADD mode) are not written, so only changed settings
									// appear in the file.
									if (clAction.mLayer != 3)
										WriteLine(clWriter, "\t\t\t", "layer", clAction.mLayer + "");

									if (clAction.mWidth != 75)
										WriteLine(clWriter, "\t\t\t", "width", clAction.mWidth + "");

									if (clAction.mHeight != 44)
										WriteLine(clWriter, "\t\t\t", "height", clAction.mHeight + "");

									if (clAction.mMode != EN_MODE.ADD)
									{
										// The mode is stored as the lower-case enum name, for
										// example "strong" for STRONG.
										clBuf	=	clAction.mMode + "";
										clBuf	=	clBuf.ToLower();

										WriteLine(clWriter, "\t\t\t", "mode", clBuf);
									}

									if (clAction.mBlock == true)
										WriteLine(clWriter, "\t\t\t", "block", "1");

									if (clAction.mForce == true)
										WriteLine(clWriter, "\t\t\t", "force", "1");

									// Colors are written whenever they are not null, even when
									// empty, while the comment fields below also need a non-empty
									// value.
									if (clAction.mBackColor != null)
										WriteLine(clWriter, "\t\t\t", "backcolor", clAction.mBackColor);

									if (clAction.mForeColor != null)
										WriteLine(clWriter, "\t\t\t", "forecolor", clAction.mForeColor);

									if (clAction.mComTime != null && clAction.mComTime != "")
										WriteLine(clWriter, "\t\t\t", "comtime", clAction.mComTime);

									if (clAction.mComChat != null && clAction.mComChat != "")
										WriteLine(clWriter, "\t\t\t", "comchat", clAction.mComChat);

									if (clAction.mComUser_id != null && clAction.mComUser_id != "")
										WriteLine(clWriter, "\t\t\t", "comuser_id", clAction.mComUser_id);

									if (clAction.mComNo != null && clAction.mComNo != "")
										WriteLine(clWriter, "\t\t\t", "comno", clAction.mComNo);

									if (clAction.mComMail != null && clAction.mComMail != "")
										WriteLine(clWriter, "\t\t\t", "commail", clAction.mComMail);

									if (clAction.mComName != null && clAction.mComName != "")
										WriteLine(clWriter, "\t\t\t", "comname", clAction.mComName);

									if (clAction.mComPremium != null && clAction.mComPremium != "")
										WriteLine(clWriter, "\t\t\t", "compremium", clAction.mComPremium);

									if (clAction.mComGroup != null && clAction.mComGroup != "")
										WriteLine(clWriter, "\t\t\t", "comgroup", clAction.mComGroup);

									// Output numbers are compacted: if only com2 and com5 hold
									// text, they are written as com1 and com2, so no empty slot is
									// saved.
									int				clRow;
									clRow		=	1;

									for (clIdx = 1; clIdx <= 9; ++clIdx)
									{
										clBuf		=	clAction.GetComLine("com" + clIdx);

										if (clBuf != null && clBuf != "")
										{
											WriteLine(clWriter, "\t\t\t", "com" + clRow, clBuf);
											++clRow;
										}
									}

									clWriter.WriteLine("\t\t</btn>");
								}
							}

							clWriter.WriteLine("\t</tab>");
						}
					}

					clWriter.WriteLine("</SaveData>");
					clWriter.Close();
				}

				// The success message depends on whether the file existed before the write.
				if (clExists == true)
				{
					MessageBox.Show("" + clPath + Environment.NewLine + "正常に上書きできました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show("" + clPath + Environment.NewLine + "正常に保存できました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The name is read from the dialog before it is disposed; any result other than OK adds
		/// nothing.
		/// </summary>
		private void ToolStripMenuItem_NewTab_Click(object sender, EventArgs e)
		{
			FormNewTab			clFrm;
			string				clTabName;
			DialogResult		clResult;
			clFrm		=	new FormNewTab("");
			clFrm.ShowDialog();
			clTabName	=	clFrm.mName;
			clResult	=	clFrm.DialogResult;
			clFrm.Dispose();
			clFrm		=	null;

			if (clResult != DialogResult.OK) return;

			tabControl.NewTab(clTabName);
			// A tab now exists, so adding buttons is enabled.
			button_NewButton.Enabled		=	true;
		}

		private void button_NewTab_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem_NewTab_Click(sender, e);
		}

		private void ToolStripMenuItem_DelTab_Click(object sender, EventArgs e)
		{
			// With no tab selected, deleting does nothing and asks nothing.
			if (tabControl.SelectedIndex < 0) return;

			DialogResult		clResult;
			clResult	=	MessageBox.Show("" + "タブ名：" + tabControl.SelectedTab.Text + Environment.NewLine + "このタブを削除しますか？", "質問", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			if (clResult !=	DialogResult.Yes) return;

			tabControl.DelTab();

			// When the last tab is gone, nothing is selected, so adding buttons is disabled again.
			if (tabControl.SelectedIndex == -1)
				button_NewButton.Enabled	=	false;
		}

		private void button_DelTab_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem_DelTab_Click(sender, e);
		}

		private void ToolStripMenuItem_EditTab_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedIndex < 0) return;

			FormNewTab			clFrm;
			string				clTabName;
			DialogResult		clResult;
			// The dialog starts with the current tab name, and on OK the selected tab is renamed.
			clFrm		=	new FormNewTab(tabControl.SelectedTab.Text);
			clFrm.ShowDialog();
			clTabName	=	clFrm.mName;
			clResult	=	clFrm.DialogResult;
			clFrm.Dispose();
			clFrm		=	null;

			if (clResult != DialogResult.OK) return;

			tabControl.CngTabName(clTabName);
		}

		private void button_EditTab_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem_EditTab_Click(sender, e);
		}

		/// <summary>
		/// Overload for a prepared action and button, used by the file drop. It adds them to the
		/// selected tab and wires button_MouseUp, and any exception is shown as a message.
		/// </summary>
		private void ToolStripMenuItem_NewButton_Click(ClsAction clSrcAction, Button clSrcButton)
		{
			try
			{
				ClsAction			clNewAction;
				ArrayList			clTabList;
				int					clTabSel;
				clNewAction	=	new ClsAction();
				clTabList	=	tabControl.GetTabList();

				if (clTabList == null) return;

				clTabSel	=	tabControl.SelectedIndex;

				tabControl.AddAction(clSrcAction, clSrcButton, new MouseEventHandler(button_MouseUp));
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The edit dialog gets the tab list, the selected tab index and a fresh action. On OK, the
		/// action and button it returns are added through AddAction.
		/// </summary>
		private void ToolStripMenuItem_NewButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (sender == null) return;

				ClsAction			clNewAction;
				ArrayList			clTabList;
				clNewAction	=	new ClsAction();
				clTabList	=	tabControl.GetTabList();

				if (clTabList == null) return;

				FormEditButton		clFrm;
				int					clTabIndex;
				ClsAction			clSrcAction;
				Button				clSrcButton;
				DialogResult		clResult;
				clFrm	=	new FormEditButton(clTabList, tabControl.SelectedIndex, clNewAction);
				clFrm.ShowDialog();
				clTabIndex	=	clFrm.mTabIndex;
				clSrcAction	=	clFrm.mSrcAction;
				clSrcButton	=	clFrm.mSrcButton;
				clResult	=	clFrm.DialogResult;
				clFrm.Dispose();
				clFrm		=	null;

				if (clResult != DialogResult.OK) return;

				tabControl.AddAction(clSrcAction, clSrcButton, new MouseEventHandler(button_MouseUp));
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void button_NewButton_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem_NewButton_Click(sender, e);
		}

		/// <summary>
		/// Handler for every editor button. It finds the action by the button's Name, edits it on a
		/// left click and deletes it on a right click after a Yes.
		/// </summary>
		private void button_MouseUp(object sender, System.EventArgs e)
		{
			try
			{
				if (sender == null) return;
				if (!(e is MouseEventArgs)) return;
				MouseEventArgs		clMouse		=	(MouseEventArgs)e;

				if (!(sender is Button)) return;
				Button				clButton	=	(Button)sender;
				ClsAction			clAction	=	tabControl.GetAction(clButton.Name);

				if (clAction == null) return;

				if (clMouse.Button == MouseButtons.Left)
				{
					ArrayList			clTabList;
					clTabList	=	tabControl.GetTabList();

					if (clTabList == null) return;

					FormEditButton		clFrm;
					int					clTabIndex;
					ClsAction			clSrcAction;
					Button				clSrcButton;
					DialogResult		clResult;
					clFrm = new FormEditButton(clTabList, tabControl.SelectedIndex, clAction);
					clFrm.ShowDialog();
					clTabIndex	=	clFrm.mTabIndex;
					clSrcAction	=	clFrm.mSrcAction;
					clSrcButton	=	clFrm.mSrcButton;
					clResult	=	clFrm.DialogResult;
					clFrm.Dispose();
					clFrm		=	null;

					if (clResult != DialogResult.OK) return;

					// If the dialog kept the current tab, the action is replaced in place. If
					// another tab was chosen, the result is added to that tab by index.
					if (tabControl.SelectedIndex == clTabIndex)
					{
						tabControl.CngAction(clButton.Name, clSrcAction, clSrcButton);
					}
					else
					{
						tabControl.AddAction(clTabIndex, clSrcAction, clSrcButton, new MouseEventHandler(button_MouseUp));
					}
				}
				else if (clMouse.Button == MouseButtons.Right)
				{
					DialogResult		clResult;
					clResult	=	MessageBox.Show("" + "ボタン名：" + clButton.Text + Environment.NewLine + "このボタンを削除しますか？", "質問", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					if (clResult != DialogResult.Yes) return;

					tabControl.DelAction(clButton.Name);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Clears the buttons without changing mLastPath, so Reload still reads the last loaded
		/// file.
		/// </summary>
		private void ToolStripMenuItem_New_Click(object sender, EventArgs e)
		{
			tabControl.RemoveAllButton();
		}

		private void ToolStripMenuItem_Open_Click(object sender, EventArgs e)
		{
			openFileDialog.InitialDirectory		=	ClsTool.GetBasePath();
			DialogResult	clResult			=	openFileDialog.ShowDialog();

			if (clResult != DialogResult.OK)
				return;

			// Old buttons are removed before the load, so the loaded file does not mix with them.
			tabControl.RemoveAllButton();
			StartLoadXml(openFileDialog.FileName);
		}

		private void ToolStripMenuItem_ReLoad_Click(object sender, EventArgs e)
		{
			tabControl.RemoveAllButton();
			StartLoadXml();
		}

		private void ToolStripMenuItem_Save_Click(object sender, EventArgs e)
		{
			SaveXml();
		}

		private void ToolStripMenuItem_SaveAs_Click(object sender, EventArgs e)
		{
			saveFileDialog.InitialDirectory		=	ClsTool.GetBasePath();
			DialogResult	clResult			=	saveFileDialog.ShowDialog();

			if (clResult != DialogResult.OK)
				return;

			SaveXml(saveFileDialog.FileName);
		}

		/// <summary>
		/// Only file drops are accepted; any other data gets no drop effect.
		/// </summary>
		private void tabControl_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect	=	DragDropEffects.All;
			}
			else
			{
				e.Effect	=	DragDropEffects.None;
			}
		}

		/// <summary>
		/// Each dropped file is sorted by its extension: 1 for image, 2 for sound or video, 3 for
		/// swf and 4 for nya. Other extensions are ignored, and the type and path lists stay
		/// aligned by index.
		/// </summary>
		private void tabControl_DragDrop(object sender, DragEventArgs e)
		{
			ArrayList		clTypeArray;
			ArrayList		clPathArray;
			clTypeArray		=	new ArrayList();
			clPathArray		=	new ArrayList();

			string[]		clPathList;
			string			clExt;
			int				clIdx;
			int				clType;
			clPathList	=	(string[])e.Data.GetData(DataFormats.FileDrop, false);

			for (clIdx = 0; clIdx < clPathList.Length; ++clIdx)
			{
				clExt		=	Path.GetExtension(clPathList[clIdx]);
				// Lower-casing makes the checks case-insensitive, so "a.PNG" gives ".png" and type
				// 1.
				clExt		=	clExt.ToLower();

				clType		=	0;

				//image
				if (clExt == ".bmp")	clType = 1;
				if (clExt == ".gif")	clType = 1;
				if (clExt == ".png")	clType = 1;
				if (clExt == ".jpg")	clType = 1;
				if (clExt == ".jpeg")	clType = 1;
				if (clExt == ".tif")	clType = 1;
				if (clExt == ".tiff")	clType = 1;
				if (clExt == ".ico")	clType = 1;

				//sound
				if (clExt == ".mp3")	clType = 2;
				if (clExt == ".aif")	clType = 2;
				if (clExt == ".aifc")	clType = 2;
				if (clExt == ".aiff")	clType = 2;
				if (clExt == ".au")		clType = 2;
				if (clExt == ".avi")	clType = 2;
				if (clExt == ".m1v")	clType = 2;
				if (clExt == ".mid")	clType = 2;
				if (clExt == ".midi")	clType = 2;
				if (clExt == ".mp3")	clType = 2;
				if (clExt == ".mpa")	clType = 2;
				if (clExt == ".mpe")	clType = 2;
				if (clExt == ".mpeg")	clType = 2;
				if (clExt == ".mpg")	clType = 2;
				if (clExt == ".rmi")	clType = 2;
				if (clExt == ".snd")	clType = 2;
				if (clExt == ".wma")	clType = 2;
				if (clExt == ".wmv")	clType = 2;
				if (clExt == ".wav")	clType = 2;

				//swf
				if (clExt == ".swf")	clType = 3;

				//nya
				if (clExt == ".nya")	clType = 4;

				if (clType != 0)
				{
					clTypeArray.Add(clType);
					clPathArray.Add(clPathList[clIdx]);
				}
			}

			// If no dropped file had a known extension, no dialog opens.
			if (clPathArray.Count == 0) return;

			// With no tab, the new-tab dialog opens first. If the user cancels it, there is still
			// no selection and the drop is dropped.
			if (tabControl.SelectedIndex == -1)
			{
				button_NewTab_Click(sender, e);
				if (tabControl.SelectedIndex == -1) return;
			}

			FormNewButton	clFrmNewBtn;
			string			clTitle;
			// The button title is asked for once for all files; cancelling disposes the dialog and
			// adds nothing.
			clFrmNewBtn	=	new FormNewButton("");
			clFrmNewBtn.ShowDialog();
			if (clFrmNewBtn.DialogResult != DialogResult.OK)
			{
				clFrmNewBtn.Dispose();
				return;
			}
	
			clTitle		=	clFrmNewBtn.mName;
			clFrmNewBtn.Close();
			clFrmNewBtn.Dispose();
			clFrmNewBtn	=	null;
	
			ClsAction		clNewBtn;
			clNewBtn	=	new ClsAction();
			clNewBtn.mName	=	clTitle;
	
			int			clMax;
			clMax	=	clPathArray.Count;
	
			// Only the first nine matching files are used, as com1 to com9 are saved. For example,
			// dropping 12 images gives com1 to com9, and the last three are dropped.
			if (clMax >= 9)	clMax	=	9;
	
			for (clIdx = 0; clIdx < clMax; ++clIdx)
			{
				clType	=	(int)clTypeArray[clIdx];

				// Each file becomes one command line in slot com1, com2 and so on. An image at
				// C:\a.png gives /img 0 0 "C:\a.png", a sound gives /snd "path", and swf adds a
				// trailing White.
				if		(clType == 1) clNewBtn.SetMember("com" + (clIdx + 1), "/img 0 0 \"" + clPathArray[clIdx] + "\"");
				else if (clType == 2) clNewBtn.SetMember("com" + (clIdx + 1), "/snd \"" + clPathArray[clIdx] + "\"");
				else if (clType == 3) clNewBtn.SetMember("com" + (clIdx + 1), "/swf 0 0 \"" + clPathArray[clIdx] + "\" White");
				else if (clType == 4) clNewBtn.SetMember("com" + (clIdx + 1), "/nya 0 0 \"" + clPathArray[clIdx] + "\"");
			}
	
			// The button is sized from the new action's width and height, then added to the
			// selected tab through the overload above.
			Button			clButton;
			clButton		=	new Button();
			clButton.Text	=	clTitle;
			clButton.Width	=	clNewBtn.mWidth;
			clButton.Height	=	clNewBtn.mHeight;
			ToolStripMenuItem_NewButton_Click(clNewBtn, clButton);
		}
	}
}
