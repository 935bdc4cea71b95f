/*
 * Keeps a list of ClsTab objects in step with the TabPages, index for index. Each page holds one
 * FlowLayoutPanel of buttons, and mButtonTable maps each generated button name to its ClsAction.
 * LoadXml parses a file on a background thread into fresh lists and posts them to the UI thread,
 * where FinishLoadXml appends the tabs as empty pages; MakeButton then builds the buttons for
 * every tab. The editing methods find actions by button name through mButtonTable and FindAction,
 * then update the tab, the table and the button together. LoadNya is a static helper that decodes
 * image definitions into bitmaps and caches them in FormEffect.mFileManager.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using PrjElvinixConverter;

namespace PrjElvinixEffect
{
    /// <summary>
    /// タブとボタンを表示するタブコントロール(XmlEditorと共用)
    /// </summary>
    public class CustomTabControl : TabControl
    {
        //--- 属性
        /// <summary>タブ情報リスト(ClsTab)</summary>
        private ArrayList mTabList = new ArrayList();
        /// <summary>ボタン名とアクションの対応表</summary>
        private Hashtable mButtonTable = new Hashtable();
        /// <summary>ボタン名の通し番号</summary>
        private int mButtonNo = 0;
        /// <summary>ボタンクリック時の処理</summary>
        private EventHandler mClick = null;
        /// <summary>XML読み込みスレッド</summary>
        private Thread mThread = null;
        /// <summary>XML読み込みの通し番号(最後の読み込みだけを登録する)</summary>
        private int mLoadNo = 0;

        /// <summary>
        /// XMLを別スレッドで読み込む(終わるとUIスレッドでclDoneを呼ぶ)
        /// </summary>
        /// <param name="clPath">XMLパス</param>
        /// <param name="boAdd">true:今のタブに追加, false:今のタブを消して読み込む</param>
        /// <param name="clDone">読み込み終了時の処理</param>
        public void LoadXml(string clPath, bool boAdd, EventHandler clDone)
        {
            // Waits for any earlier reader so that at most one runs; this blocks the caller until
            // that parse ends.
            this.ThreadWaitFinish();
            // The number is taken before the thread starts, so a result posted by an earlier load
            // sees a newer number and is dropped. For example, load 1 then load 2 make mLoadNo 2,
            // and load 1's callback returns without touching the tabs.
            int inLoadNo = ++this.mLoadNo;

            // Existing tabs are removed at once, while the new ones arrive only when the posted
            // callback runs.
            if (boAdd == false)
            {
                this.RemoveAllButton();
            }

            //--- 終了通知はUIスレッドへ
            SynchronizationContext clContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
            // A context created here is bound to this calling thread, so Post still delivers back
            // to it.
            if (clContext == null)
            {
                clContext = new WindowsFormsSynchronizationContext();
            }

            this.mThread = new Thread(delegate()
            {
                // The thread fills only local lists and leaves all control state to the posted
                // callback.
                ArrayList clTabList = new ArrayList();
                ArrayList clWarning = new ArrayList();
                string clError = null;

                try
                {
                    ReadXml(clPath, clTabList, clWarning);
                }
                catch (Exception exc)
                {
                    // Tabs read before the failure stay in clTabList and are still added, followed
                    // by the error message.
                    clError = exc.Message;
                }

                // Post does not wait, so the thread ends right after queuing the result.
                clContext.Post(delegate(object state)
                {
                    if (inLoadNo != this.mLoadNo)
                    {
                        return;
                    }
                    // clDone runs only for the newest load, after its tabs have been added.
                    this.FinishLoadXml(clTabList, clWarning, clError);
                    if (clDone != null)
                    {
                        clDone(this, EventArgs.Empty);
                    }
                }, null);
            });
            this.mThread.IsBackground = true;
            this.mThread.Start();
        }

        /// <summary>
        /// XML読み込みスレッドの終了を待つ
        /// </summary>
        public void ThreadWaitFinish()
        {
            if (this.mThread != null)
            {
                // Join covers only the parsing; a callback that was already posted may still run
                // afterwards.
                this.mThread.Join();
                this.mThread = null;
            }
        }

        /// <summary>
        /// 全タブのボタンを作り直す
        /// </summary>
        /// <param name="clClick">クリック時の処理</param>
        /// <param name="clMouseUp">マウスアップ時の処理</param>
        public void MakeButton(EventHandler clClick, MouseEventHandler clMouseUp)
        {
            // The handler is kept so that AddButton attaches it to buttons added later through
            // AddAction.
            this.mClick = clClick;
            this.mButtonTable.Clear();

            for (int i = 0; i < this.mTabList.Count; i++)
            {
                ClsTab clTab = this.mTabList[i] as ClsTab;
                // Existing buttons are cleared from the panel, and the table has been emptied,
                // before rebuilding, so each action gets exactly one button with a new name.
                this.GetPanel(i).Controls.Clear();

                foreach (ClsAction clAction in clTab.GetActAll())
                {
                    Button clButton = new Button();
                    clButton.Text = clAction.mName;
                    clButton.Width = clAction.mWidth;
                    clButton.Height = clAction.mHeight;
                    // Colors left null keep the Button defaults.
                    if (clAction.mBackColor != null)
                    {
                        clButton.BackColor = ClsTool.String2Color(clAction.mBackColor);
                    }
                    if (clAction.mForeColor != null)
                    {
                        clButton.ForeColor = ClsTool.String2Color(clAction.mForeColor);
                    }
                    this.AddButton(i, clAction, clButton, clMouseUp);
                }
            }
        }

        /// <summary>
        /// タブ情報リストを取得する
        /// </summary>
        /// <returns>タブ情報リスト(ClsTab)</returns>
        public ArrayList GetTabList()
        {
            return this.mTabList;
        }

        /// <summary>
        /// タブを追加して選択する
        /// </summary>
        /// <param name="clName">タブ名</param>
        public void NewTab(string clName)
        {
            ClsTab clTab = new ClsTab();
            clTab.SetName(clName);
            // The list entry and the page are appended together to keep their indexes aligned.
            this.mTabList.Add(clTab);
            this.AddPage(clName);
            this.SelectedIndex = this.TabCount - 1;
        }

        /// <summary>
        /// 選択中のタブを削除する
        /// </summary>
        public void DelTab()
        {
            int inIdx = this.SelectedIndex;
            if (inIdx < 0)
            {
                return;
            }

            ClsTab clTab = this.mTabList[inIdx] as ClsTab;
            // Button names are dropped from the table while the page's panel still exists to
            // enumerate them.
            foreach (Control clButton in this.GetPanel(inIdx).Controls)
            {
                this.mButtonTable.Remove(clButton.Name);
            }
            clTab.Dispose();
            this.mTabList.RemoveAt(inIdx);
            //--- タブ内のボタンにフォーカスがあると削除で例外になるため自分に移す
            this.Focus();
            this.TabPages.RemoveAt(inIdx);
            //--- 新しく選ばれたページを表示する
            if (this.SelectedTab != null)
            {
                this.SelectedTab.Show();
            }
        }

        /// <summary>
        /// 選択中のタブ名を変更する
        /// </summary>
        /// <param name="clName">新しいタブ名</param>
        public void CngTabName(string clName)
        {
            int inIdx = this.SelectedIndex;
            if (inIdx < 0)
            {
                return;
            }

            (this.mTabList[inIdx] as ClsTab).SetName(clName);
            this.TabPages[inIdx].Text = clName;
        }

        /// <summary>
        /// 選択中のタブにアクションとボタンを追加する
        /// </summary>
        /// <param name="clAction">アクション情報</param>
        /// <param name="clButton">表示ボタン</param>
        /// <param name="clMouseUp">マウスアップ時の処理</param>
        public void AddAction(ClsAction clAction, Button clButton, MouseEventHandler clMouseUp)
        {
            // Needs a selected tab: with none, SelectedIndex is -1 and the list lookup throws.
            this.AddAction(this.SelectedIndex, clAction, clButton, clMouseUp);
        }

        /// <summary>
        /// 指定タブにアクションとボタンを追加する
        /// </summary>
        /// <param name="inTab">タブ番号</param>
        /// <param name="clAction">アクション情報</param>
        /// <param name="clButton">表示ボタン</param>
        /// <param name="clMouseUp">マウスアップ時の処理</param>
        public void AddAction(int inTab, ClsAction clAction, Button clButton, MouseEventHandler clMouseUp)
        {
            (this.mTabList[inTab] as ClsTab).AddAction(clAction);
            this.AddButton(inTab, clAction, clButton, clMouseUp);
        }

        /// <summary>
        /// ボタン名からアクションを取得する
        /// </summary>
        /// <param name="clButtonName">ボタン名</param>
        /// <returns>アクション情報(無い場合はnull)</returns>
        public ClsAction GetAction(string clButtonName)
        {
            return this.mButtonTable[clButtonName] as ClsAction;
        }

        /// <summary>
        /// ボタンのアクションと表示を変更する
        /// </summary>
        /// <param name="clButtonName">ボタン名</param>
        /// <param name="clAction">新しいアクション情報</param>
        /// <param name="clSrcButton">新しい表示</param>
        public void CngAction(string clButtonName, ClsAction clAction, Button clSrcButton)
        {
            int inTab, inIdx;
            // Unknown names, or actions no longer in any tab, leave everything unchanged.
            if (this.FindAction(clButtonName, out inTab, out inIdx) == false)
            {
                return;
            }

            (this.mTabList[inTab] as ClsTab).SetAction(inIdx, clAction);
            this.mButtonTable[clButtonName] = clAction;

            // The existing button is restyled rather than replaced, so it keeps its name, position
            // and handlers.
            Control clButton = this.GetPanel(inTab).Controls[clButtonName];
            clButton.Text = clSrcButton.Text;
            clButton.Size = clSrcButton.Size;
            clButton.BackColor = clSrcButton.BackColor;
            clButton.ForeColor = clSrcButton.ForeColor;
        }

        /// <summary>
        /// ボタンとアクションを削除する
        /// </summary>
        /// <param name="clButtonName">ボタン名</param>
        public void DelAction(string clButtonName)
        {
            int inTab, inIdx;
            if (this.FindAction(clButtonName, out inTab, out inIdx) == false)
            {
                return;
            }

            (this.mTabList[inTab] as ClsTab).DelAction(inIdx);
            this.mButtonTable.Remove(clButtonName);

            // The button is found by its generated name inside the panel of the tab that holds the
            // action.
            Control clButton = this.GetPanel(inTab).Controls[clButtonName];
            this.GetPanel(inTab).Controls.Remove(clButton);
            clButton.Dispose();
        }

        /// <summary>
        /// 全てのボタンとタブを削除する
        /// </summary>
        public void RemoveAllButton()
        {
            foreach (ClsTab clTab in this.mTabList)
            {
                clTab.Dispose();
            }
            this.mTabList.Clear();
            // mButtonNo is not reset, so buttons made after this keep getting new names.
            this.mButtonTable.Clear();
            //--- タブ内のボタンにフォーカスがあると削除で例外になるため自分に移す
            this.Focus();
            this.TabPages.Clear();
        }

        /// <summary>
        /// Nyaの画像定義から画像を作成する(作成した画像はパス+オブジェクトIDでキャッシュ)
        /// </summary>
        /// <param name="clDefine">画像定義</param>
        /// <param name="clPath">Nyaファイルパス</param>
        /// <param name="inObjectID">オブジェクトID</param>
        /// <returns>画像(作成できない場合はnull)</returns>
        public static Bitmap LoadNya(ClsDefineObject clDefine, string clPath, int inObjectID)
        {
            Bitmap clBmp = null;

            // Only JPEG2, JPEG3 and Lossless2 definitions produce an image; any other type returns
            // null and caches nothing.
            if (clDefine is ClsDefineBitsJPEG2 || clDefine is ClsDefineBitsJPEG3)
            {
                byte[] clData = (clDefine is ClsDefineBitsJPEG2) ? (clDefine as ClsDefineBitsJPEG2).mData : (clDefine as ClsDefineBitsJPEG3).mData;
                using (MemoryStream clStream = new MemoryStream(clData))
                using (Image clImage = Image.FromStream(clStream))
                {
                    //--- ストリームを閉じても使えるように複製
                    clBmp = new Bitmap(clImage);
                }
            }
            else if (clDefine is ClsDefineBitsLossless2)
            {
                ClsDefineBitsLossless2 clLossless = clDefine as ClsDefineBitsLossless2;
                // mData is read as width x height pixels of 4 bytes each, row after row, with no
                // padding.
                clBmp = new Bitmap(clLossless.mWidth, clLossless.mHeight, PixelFormat.Format32bppArgb);
                BitmapData clBmpData = clBmp.LockBits(new Rectangle(0, 0, clBmp.Width, clBmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                try
                {
                    //--- ARGB の並びを BGRA へ
                    byte[] clLine = new byte[clBmp.Width * 4];
                    for (int y = 0; y < clBmp.Height; y++)
                    {
                        for (int x = 0; x < clBmp.Width; x++)
                        {
                            // Source offset of a pixel: for width 3, x 1 and y 2 this gives
                            // (2*3+1)*4 = 28.
                            int inSrc = (y * clBmp.Width + x) * 4;
                            // Bytes are reversed per pixel: source FF 10 20 30 becomes 30 20 10
                            // FF, which is blue 30, green 20, red 10 and alpha FF in the bitmap's
                            // memory order.
                            clLine[x * 4 + 0] = clLossless.mData[inSrc + 3];
                            clLine[x * 4 + 1] = clLossless.mData[inSrc + 2];
                            clLine[x * 4 + 2] = clLossless.mData[inSrc + 1];
                            clLine[x * 4 + 3] = clLossless.mData[inSrc + 0];
                        }
                        // Each row is written at Scan0 plus y times Stride, so the bitmap's own
                        // row spacing is used rather than assuming the rows are packed.
                        Marshal.Copy(clLine, 0, new IntPtr(clBmpData.Scan0.ToInt64() + y * clBmpData.Stride), clLine.Length);
                    }
                }
                finally
                {
                    // Unlocking in finally releases the lock even if a copy throws.
                    clBmp.UnlockBits(clBmpData);
                }
            }

            if (clBmp != null)
            {
                // The cache key is the path with the ID appended; for example, "a.nya" and 5 give
                // "a.nya5".
                FormEffect.mFileManager.SetBitmap(clPath + inObjectID, clBmp);
            }
            return clBmp;
        }

        //--- プライベート

        /// <summary>
        /// XMLを読み込んでタブ情報リストを作る(読み込みスレッドで実行)
        /// </summary>
        private static void ReadXml(string clPath, ArrayList clTabList, ArrayList clWarning)
        {
            XmlDocument clDoc = new XmlDocument();
            // Load errors propagate to the thread in LoadXml, which reports them as the error
            // message.
            clDoc.Load(clPath);

            // Expected shape: a root element with tab children, each holding an optional name and
            // any number of btn elements.
            foreach (XmlNode clTabNode in clDoc.DocumentElement.SelectNodes("tab"))
            {
                ClsTab clTab = new ClsTab();
                XmlNode clName = clTabNode.SelectSingleNode("name");
                // A missing name element gives an empty tab name.
                clTab.SetName((clName != null) ? clName.InnerText : "");

                foreach (XmlNode clBtnNode in clTabNode.SelectNodes("btn"))
                {
                    ClsAction clAction = new ClsAction();
                    foreach (XmlNode clNode in clBtnNode.ChildNodes)
                    {
                        // Comments, text and other non-element nodes inside a btn are skipped.
                        if (clNode.NodeType != XmlNodeType.Element)
                        {
                            continue;
                        }
                        // Each element's name selects the member and its inner text is the value;
                        // a non-null return is a warning, not a failure.
                        string clErr = clAction.SetMember(clNode.Name, clNode.InnerText);
                        if (clErr != null)
                        {
                            // The action name shown is whatever has been set so far, so it comes
                            // from earlier elements of the same btn.
                            clWarning.Add(clTab.GetName() + " / " + clAction.mName + " / " + clNode.Name + Environment.NewLine + clErr);
                        }
                    }
                    // The action is kept even when some of its elements produced warnings.
                    clTab.AddAction(clAction);
                }
                clTabList.Add(clTab);
            }
        }

        /// <summary>
        /// 読み込んだタブを登録する(UIスレッドで実行)
        /// </summary>
        private void FinishLoadXml(ArrayList clTabList, ArrayList clWarning, string clError)
        {
            // Pages are added without buttons; MakeButton creates those.
            foreach (ClsTab clTab in clTabList)
            {
                this.mTabList.Add(clTab);
                this.AddPage(clTab.GetName());
            }

            if (clError != null)
            {
                ClsTool.Error("CustomTabControl", "LoadXml", clError);
            }
            if (clWarning.Count > 0)
            {
                // All warnings are shown together in one message, one block per warning.
                ClsTool.Warning(String.Join(Environment.NewLine, (string[])clWarning.ToArray(typeof(string))));
            }
        }

        /// <summary>
        /// タブページを追加する
        /// </summary>
        private void AddPage(string clName)
        {
            // Each page gets a single FlowLayoutPanel that fills it and scrolls, and GetPanel
            // finds it as the page's first control.
            TabPage clPage = new TabPage(clName);
            FlowLayoutPanel clPanel = new FlowLayoutPanel();
            clPanel.Dock = DockStyle.Fill;
            clPanel.AutoScroll = true;
            clPage.Controls.Add(clPanel);
            this.TabPages.Add(clPage);
        }

        /// <summary>
        /// ボタンを並べるパネルを取得する
        /// </summary>
        private Control GetPanel(int inTab)
        {
            // Assumes the layout built by AddPage, with the panel as the only child.
            return this.TabPages[inTab].Controls[0];
        }

        /// <summary>
        /// ボタンを登録する
        /// </summary>
        private void AddButton(int inTab, ClsAction clAction, Button clButton, MouseEventHandler clMouseUp)
        {
            this.mButtonNo++;
            // Names run button_Action1, button_Action2 and so on, and they replace any name the
            // caller set; the counter is never reset, so no name is reused.
            clButton.Name = "button_Action" + this.mButtonNo;
            if (this.mClick != null)
            {
                // Click uses the handler saved by the last MakeButton; before any MakeButton call,
                // no Click handler is attached.
                clButton.Click += this.mClick;
            }
            if (clMouseUp != null)
            {
                clButton.MouseUp += clMouseUp;
            }
            this.mButtonTable[clButton.Name] = clAction;
            this.GetPanel(inTab).Controls.Add(clButton);
        }

        /// <summary>
        /// ボタン名からタブ番号とアクション番号を探す
        /// </summary>
        private bool FindAction(string clButtonName, out int inTab, out int inIdx)
        {
            // The action found by name is then searched for with IndexOf in each tab in order, and
            // the first tab that contains it wins.
            ClsAction clAction = this.GetAction(clButtonName);
            for (inTab = 0; inTab < this.mTabList.Count; inTab++)
            {
                inIdx = (this.mTabList[inTab] as ClsTab).GetActAll().IndexOf(clAction);
                // A null action, which comes from an unknown name, never matches, so the loop runs
                // out and reports -1 and false.
                if (clAction != null && inIdx >= 0)
                {
                    return true;
                }
            }
            inIdx = -1;
            return false;
        }
    }
}
