/*
 * Runs a stopwatch window that compares each run against stored times for a chosen title. Load
 * applies a ClsSave layout read from XML, then scans text files in the per-user save folder.
 * mTitleTable and mFileTable hold, for each title, the highest file number found and that file's
 * path. SetListView reads a title's file into a four-column list. The first line of that file
 * becomes mFormat, which every time display then uses. Play, Stop, Reset, Lap and the 33 ms tick
 * all use mStartTime, mStart and mInit. Reset, Lap and Fix call SaveLog, which writes the list to
 * a new numbered file, and FormClosing writes the layout back to XML.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PrjElvinixTimer {

    /// <summary>
    /// メインフォーム
    /// </summary>
    public class FormMain : Form {

        /// <summary>
        /// 保存するデータ
        /// </summary>
        private ClsSave mSave;

        /// <summary>
        /// 「開始」ボタンのボタンキー
        /// </summary>
        private string mButtonPlayKey = "p";

        /// <summary>
        /// 「停止」ボタンのボタンキー
        /// </summary>
        private string mButtonStopKey = "s";

        /// <summary>
        /// 「ラップ」ボタンのボタンキー
        /// </summary>
        private string mButtonLapKey = "l";

        /// <summary>
        /// 「リセット」ボタンのボタンキー
        /// </summary>
        private string mButtonResetKey = "0";

        /// <summary>
        /// 「登録」ボタンのボタンキー
        /// </summary>
        private string mButtonFixKey = "f";

        /// <summary>
        /// 「開始」ボタンの画像
        /// </summary>
        private string mButtonPlayImage;

        /// <summary>
        /// 「停止」ボタンの画像
        /// </summary>
        private string mButtonStopImage;

        /// <summary>
        /// 「ラップ」ボタンの画像
        /// </summary>
        private string mButtonLapImage;

        /// <summary>
        /// 「リセット」ボタンの画像
        /// </summary>
        private string mButtonResetImage;

        /// <summary>
        /// 「登録」ボタンの画像
        /// </summary>
        private string mButtonFixImage;

        /// <summary>
        /// マウスボタンのフラグ
        /// </summary>
        private bool mMouseDown = false;

        /// <summary>
        /// マウスの位置
        /// </summary>
        private Point mMousePointOld = new Point();

        /// <summary>
        /// 初期化フラグ
        /// </summary>
        private bool mInit = false;

        /// <summary>
        /// スタートのフラグ
        /// </summary>
        private bool mStart = false;

        /// <summary>
        /// 計測のスタートしたときの時間
        /// </summary>
        private DateTime mStartTime;

        /// <summary>
        /// タイトルテーブル
        /// </summary>
        private Hashtable mTitleTable;

        /// <summary>
        /// ファイルテーブル
        /// </summary>
        private Hashtable mFileTable;

        /// <summary>
        /// 書式
        /// </summary>
        private string mFormat = "";

        /// <summary>
        /// XML のファイル名
        /// </summary>
        private string mXmlFileName = "";

        /// <summary>
        /// 現在のタイトル名
        /// </summary>
        private string mTitle = "";

        /// <summary>
        /// デザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each row holds four subitems: index 0 is the item label, 1 the stored time, 2 this run's
        /// time and 3 the signed difference. SetListView pads every row to four subitems so later
        /// code can index up to 3 without checking.
        /// </summary>
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label_Timer;
        private System.Windows.Forms.Button button_Play;
        private System.Windows.Forms.Button button_Stop;
        private System.Windows.Forms.Button button_Reset;
        private System.Windows.Forms.Button button_Lap;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Exit;
        /// <summary>
        /// Its Interval is 33 ms, so the label refreshes about thirty times a second. The timer is
        /// enabled from the start, but each tick returns at once unless mStart is set.
        /// </summary>
        private System.Windows.Forms.Timer timerMain;
        /// <summary>
        /// The DropDownList style means only titles found in Load can be chosen. Its Text is the
        /// key SaveLog uses for both tables.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.Button button_Fix;
        /// <summary>
        /// Load gives its drop-down one item per title. The two selection handlers keep the Checked
        /// marks matched with the combo box.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Title;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_First;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Version;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Open;


        /// <summary>
        /// Only builds the controls. Layout, titles and format are applied later in FormMain_Load,
        /// after the setup dialog.
        /// </summary>
        public FormMain() {

            //
            // Windows Form デザイナ サポートに必要です。
            //
            InitializeComponent();

        }

        /// <summary>
        /// 保存用のフォルダを取得する
        /// </summary>
        /// <returns>保存用のフォルダ</returns>
        public static string GetSaveDirectory() {

            // LocalApplicationData is per user, so each Windows account keeps its own layout and
            // records under a fixed two-level subfolder.
            string lsPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            lsPath += "\\Galmeza\\PrjElvinixTimer";

            // The folder is created on demand so Load, SaveLog, FormClosing and the Open menu can
            // list, write or open it without checking first.
            if (!Directory.Exists(lsPath)) {
                Directory.CreateDirectory(lsPath);
            }

            return lsPath;

        }

        /// <summary>
        /// 保存している情報をコンポーネントに反映する
        /// </summary>
        /// <param name="clSave">保存している情報</param>
        private void Save2Comp(ClsSave clSave) {

            //フォーム
            this.Left = clSave.mFormX;
            // The position is applied directly, which works because the designer sets
            // StartPosition to Manual.
            this.Top = clSave.mFormY;
            this.Width = clSave.mFormW;
            this.Height = clSave.mFormH;
            // Colours are stored as names, as produced by Color.Name in Comp2Save, and turned back
            // into colours here.
            this.BackColor = Color.FromName(clSave.mFormColor);
            this.TopMost = clSave.mFormTopMost;
            // The menu check mirrors TopMost so that the first toggle in
            // ToolStripMenuItem_First_Click flips the right way.
            this.ToolStripMenuItem_First.Checked = clSave.mFormTopMost;

            //コンボボックス
            this.comboBox.Left = clSave.mTitleX;
            this.comboBox.Top = clSave.mTitleY;
            this.comboBox.Width = clSave.mTitleW;
            this.comboBox.Height = clSave.mTitleH;
            // The font is rebuilt from a family name and a whole point size. Comp2Save truncates
            // the size, so for example 10.5 pt comes back as 10 pt.
            this.comboBox.Font = new Font(clSave.mTitleFont, clSave.mTitlePoint);
            this.comboBox.ForeColor = Color.FromName(clSave.mTitleColor);
            this.comboBox.Visible = clSave.mTitleVisible;

            //リストビュー
            this.listView.Left = clSave.mListViewX;
            this.listView.Top = clSave.mListViewY;
            this.listView.Width = clSave.mListViewW;
            this.listView.Height = clSave.mListViewH;
            this.listView.Columns[0].Width = clSave.mListViewW1;
            this.listView.Columns[1].Width = clSave.mListViewW2;
            this.listView.Columns[2].Width = clSave.mListViewW3;
            this.listView.Columns[3].Width = clSave.mListViewW4;
            this.listView.Font = new Font(clSave.mListViewFont, clSave.mListViewPoint);
            this.listView.BackColor = Color.FromName(clSave.mListViewBackColor);
            this.listView.ForeColor = Color.FromName(clSave.mListViewForeColor);
            this.listView.Visible = clSave.mListViewVisible;

            //タイマー
            this.label_Timer.Left = clSave.mTimerX;
            this.label_Timer.Top = clSave.mTimerY;
            this.label_Timer.Font = new Font(clSave.mTimerFont, clSave.mTimerPoint);
            this.label_Timer.ForeColor = Color.FromName(clSave.mTimerColor);
            this.label_Timer.Visible = clSave.mTimerVisible;

            //再生ボタン
            this.button_Play.Left = clSave.mButtonPlayX;
            this.button_Play.Top = clSave.mButtonPlayY;
            this.button_Play.Width = clSave.mButtonPlayW;
            this.button_Play.Height = clSave.mButtonPlayH;
            // A null image path makes a text button. Otherwise the caption is blanked and the
            // image is loaded from the path. The path is also copied to mButtonPlayImage because
            // the Image object alone gives Comp2Save nothing to write back.
            if (clSave.mButtonPlayImage == null) {
                this.button_Play.Text = clSave.mButtonPlayText;
                this.button_Play.Image = null;
                this.mButtonPlayImage = null;
            } else {
                this.button_Play.Text = "";
                this.button_Play.Image = Image.FromFile(clSave.mButtonPlayImage);
                this.mButtonPlayImage = clSave.mButtonPlayImage;
            }
            this.button_Play.Visible = clSave.mButtonPlayVisible;
            // This key string is compared, by its first character, in FormMain_KeyPress.
            this.mButtonPlayKey = clSave.mButtonPlayKey;

            //停止ボタン
            this.button_Stop.Enabled = false;
            this.button_Stop.Left = clSave.mButtonStopX;
            this.button_Stop.Top = clSave.mButtonStopY;
            this.button_Stop.Width = clSave.mButtonStopW;
            this.button_Stop.Height = clSave.mButtonStopH;
            if (clSave.mButtonStopImage == null) {
                this.button_Stop.Text = clSave.mButtonStopText;
                this.button_Stop.Image = null;
                this.mButtonStopImage = null;
            } else {
                this.button_Stop.Text = "";
                this.button_Stop.Image = Image.FromFile(clSave.mButtonStopImage);
                this.mButtonStopImage = clSave.mButtonStopImage;
            }
            this.button_Stop.Visible = clSave.mButtonStopVisible;
            this.mButtonStopKey = clSave.mButtonStopKey;

            //ラップボタン
            this.button_Lap.Left = clSave.mButtonLapX;
            this.button_Lap.Top = clSave.mButtonLapY;
            this.button_Lap.Width = clSave.mButtonLapW;
            this.button_Lap.Height = clSave.mButtonLapH;
            if (clSave.mButtonLapImage == null) {
                this.button_Lap.Text = clSave.mButtonLapText;
                this.button_Lap.Image = null;
                this.mButtonLapImage = null;
            } else {
                this.button_Lap.Text = "";
                this.button_Lap.Image = Image.FromFile(clSave.mButtonLapImage);
                this.mButtonLapImage = clSave.mButtonLapImage;
            }
            this.button_Lap.Visible = clSave.mButtonLapVisible;
            this.mButtonLapKey = clSave.mButtonLapKey;

            //リセットボタン
            this.button_Reset.Left = clSave.mButtonResetX;
            this.button_Reset.Top = clSave.mButtonResetY;
            this.button_Reset.Width = clSave.mButtonResetW;
            this.button_Reset.Height = clSave.mButtonResetH;
            if (clSave.mButtonResetImage == null) {
                this.button_Reset.Text = clSave.mButtonResetText;
                this.button_Reset.Image = null;
                this.mButtonResetImage = null;
            } else {
                this.button_Reset.Text = "";
                this.button_Reset.Image = Image.FromFile(clSave.mButtonResetImage);
                this.mButtonResetImage = clSave.mButtonResetImage;
            }
            this.button_Reset.Visible = clSave.mButtonResetVisible;
            this.mButtonResetKey = clSave.mButtonResetKey;

            //登録ボタン
            this.button_Fix.Left = clSave.mButtonFixX;
            this.button_Fix.Top = clSave.mButtonFixY;
            this.button_Fix.Width = clSave.mButtonFixW;
            this.button_Fix.Height = clSave.mButtonFixH;
            if (clSave.mButtonFixImage == null) {
                this.button_Fix.Text = clSave.mButtonFixText;
                this.button_Fix.Image = null;
                this.mButtonFixImage = null;
            } else {
                this.button_Fix.Text = "";
                this.button_Fix.Image = Image.FromFile(clSave.mButtonFixImage);
                this.mButtonFixImage = clSave.mButtonFixImage;
            }
            this.button_Fix.Visible = clSave.mButtonFixVisible;
            this.mButtonFixKey = clSave.mButtonFixKey;

        }

        /// <summary>
        /// コンポーネントに保存している情報を記憶する
        /// </summary>
        /// <returns>保存している情報</returns>
        private ClsSave Comp2Save() {

            // Builds a new snapshot from the live controls, field for field the reverse of
            // Save2Comp. FormClosing serialises this snapshot.
            ClsSave clSave = new ClsSave();

            //フォーム
            clSave.mFormX = this.Left;
            clSave.mFormY = this.Top;
            clSave.mFormW = this.Width;
            clSave.mFormH = this.Height;
            // Color.Name gives the string that Save2Comp later passes to Color.FromName.
            clSave.mFormColor = this.BackColor.Name;
            clSave.mFormTopMost = this.TopMost;

            //コンボボックス
            clSave.mTitleX = this.comboBox.Left;
            clSave.mTitleY = this.comboBox.Top;
            clSave.mTitleW = this.comboBox.Width;
            clSave.mTitleH = this.comboBox.Height;
            clSave.mTitleFont = this.comboBox.Font.FontFamily.Name;
            // The cast drops any fraction of the point size, for example 9.75 becomes 9.
            clSave.mTitlePoint = (int)this.comboBox.Font.Size;
            clSave.mTitleColor = this.comboBox.ForeColor.Name;
            clSave.mTitleVisible = this.comboBox.Visible;

            //リストビュー
            clSave.mListViewX = this.listView.Left;
            clSave.mListViewY = this.listView.Top;
            clSave.mListViewW = this.listView.Width;
            clSave.mListViewH = this.listView.Height;
            clSave.mListViewW1 = this.listView.Columns[0].Width;
            clSave.mListViewW2 = this.listView.Columns[1].Width;
            clSave.mListViewW3 = this.listView.Columns[2].Width;
            clSave.mListViewW4 = this.listView.Columns[3].Width;
            clSave.mListViewFont = this.listView.Font.FontFamily.Name;
            clSave.mListViewPoint = (int)this.listView.Font.Size;
            clSave.mListViewForeColor = this.listView.ForeColor.Name;
            clSave.mListViewBackColor = this.listView.BackColor.Name;
            clSave.mListViewVisible = this.listView.Visible;

            //タイマー
            clSave.mTimerX = this.label_Timer.Left;
            clSave.mTimerY = this.label_Timer.Top;
            clSave.mTimerFont = this.label_Timer.Font.FontFamily.Name;
            clSave.mTimerPoint = (int)this.label_Timer.Font.Size;
            clSave.mTimerColor = this.label_Timer.ForeColor.Name;
            clSave.mTimerVisible = this.label_Timer.Visible;

            //再生ボタン
            clSave.mButtonPlayX = this.button_Play.Left;
            clSave.mButtonPlayY = this.button_Play.Top;
            clSave.mButtonPlayW = this.button_Play.Width;
            clSave.mButtonPlayH = this.button_Play.Height;
            // The path comes from the field rather than the button, since the button keeps only
            // the loaded Image.
            clSave.mButtonPlayImage = this.mButtonPlayImage;
            // For an image button this text is "" because Save2Comp blanked it. That does no harm,
            // since a non-null image path makes Save2Comp ignore the text.
            clSave.mButtonPlayText = this.button_Play.Text;
            clSave.mButtonPlayVisible = this.button_Play.Visible;
            clSave.mButtonPlayKey = this.mButtonPlayKey;

            //停止ボタン
            clSave.mButtonStopX = this.button_Stop.Left;
            clSave.mButtonStopY = this.button_Stop.Top;
            clSave.mButtonStopW = this.button_Stop.Width;
            clSave.mButtonStopH = this.button_Stop.Height;
            clSave.mButtonStopImage = this.mButtonStopImage;
            clSave.mButtonStopText = this.button_Stop.Text;
            clSave.mButtonStopVisible = this.button_Stop.Visible;
            clSave.mButtonStopKey = this.mButtonStopKey;

            //ラップボタン
            clSave.mButtonLapX = this.button_Lap.Left;
            clSave.mButtonLapY = this.button_Lap.Top;
            clSave.mButtonLapW = this.button_Lap.Width;
            clSave.mButtonLapH = this.button_Lap.Height;
            clSave.mButtonLapImage = this.mButtonLapImage;
            clSave.mButtonLapText = this.button_Lap.Text;
            clSave.mButtonLapVisible = this.button_Lap.Visible;
            clSave.mButtonLapKey = this.mButtonLapKey;

            //リセットボタン
            clSave.mButtonResetX = this.button_Reset.Left;
            clSave.mButtonResetY = this.button_Reset.Top;
            clSave.mButtonResetW = this.button_Reset.Width;
            clSave.mButtonResetH = this.button_Reset.Height;
            clSave.mButtonResetImage = this.mButtonResetImage;
            clSave.mButtonResetText = this.button_Reset.Text;
            clSave.mButtonResetVisible = this.button_Reset.Visible;
            clSave.mButtonResetKey = this.mButtonResetKey;

            //登録ボタン
            clSave.mButtonFixX = this.button_Fix.Left;
            clSave.mButtonFixY = this.button_Fix.Top;
            clSave.mButtonFixW = this.button_Fix.Width;
            clSave.mButtonFixH = this.button_Fix.Height;
            clSave.mButtonFixImage = this.mButtonFixImage;
            clSave.mButtonFixText = this.button_Fix.Text;
            clSave.mButtonFixVisible = this.button_Fix.Visible;
            clSave.mButtonFixKey = this.mButtonFixKey;

            return clSave;
        }

        /// <summary>
        /// ログを保存する
        /// </summary>
        public void SaveLog() {

            // With no title selected there is no key for mTitleTable or mFileTable, so nothing is
            // written.
            if (this.comboBox.SelectedIndex < 0) {
                return;
            }
            // The combo text is the title key. It is the same string used as a Hashtable key in
            // Load.
            string gsTitle = this.comboBox.Text;

            // テキストを生成する
            string gsTxt = "";

            gsTxt += this.mFormat + "\r\n";
            int gn = listView.Items.Count;
            for (int i = 0; i < gn; i++) {
                // Each row becomes one line of its four cells joined by commas, in the column
                // order SetListView reads back.
                gsTxt += listView.Items[i].SubItems[0].Text + ",";
                gsTxt += listView.Items[i].SubItems[1].Text + ",";
                gsTxt += listView.Items[i].SubItems[2].Text + ",";
                gsTxt += listView.Items[i].SubItems[3].Text + "\r\n";
            }
            if (gsTxt.Length <= 0) {
                return;
            }

            // テキストを保存する
            try {

                // ファイルのパスを取得
                string gsPath = this.mFileTable[gsTitle] as string;
                // Unboxes the highest number recorded for the title. For example, with
                // "abc(3).txt" as the newest file the count is 3, and the next file is numbered 4.
                int gnCnt = (int)this.mTitleTable[gsTitle];
                gnCnt = gnCnt + 1;
                // The table is updated before the write, so a later failure still leaves the
                // counter advanced.
                this.mTitleTable[gsTitle] = gnCnt;

                // ディレクトリを取得する
                string gsDirecroty = GetSaveDirectory();

                // ファイルを取得する
                string gsFile = System.IO.Path.GetFileName(gsPath);
                string gsFilePath = "";
                // 形式 : "あああ(1).txt"
                Match gsMatch = System.Text.RegularExpressions.Regex.Match(gsFile,@"(.*?)\((\d*?\))\.txt");
                if (gsMatch.Success) {
                    if (gsMatch.Groups.Count == 3) {
                        gsFile = gsMatch.Groups[1].Value + "(" + gnCnt + ").txt";
                        gsFilePath = gsDirecroty + "\\" + gsFile;
                        // Steps the number past any file that already exists, for example from 4
                        // to 5 if "abc(4).txt" is present. Each save therefore creates a new file
                        // and never overwrites an earlier one.
                        while (System.IO.File.Exists(gsFilePath)) {
                            gnCnt = gnCnt + 1;
                            this.mTitleTable[gsTitle] = gnCnt;
                            gsFile = gsMatch.Groups[1].Value + "(" + gnCnt + ").txt";
                            gsFilePath = gsDirecroty + "\\" + gsFile;
                        }
                    }
                    else {
                        throw new Exception("データを書き込みできませんでした 1");
                    }
                } else {
                    // 形式 : "あああ.txt"
                    gsMatch = System.Text.RegularExpressions.Regex.Match(gsFile, @"(.*?)\.txt");
                    if (gsMatch.Success) {
                        if (gsMatch.Groups.Count == 2) {
                            gsFile = gsMatch.Groups[1].Value + "(" + gnCnt + ").txt";
                            gsFilePath = gsDirecroty + "\\" + gsFile;
                            while (System.IO.File.Exists(gsFilePath)) {
                                gnCnt = gnCnt + 1;
                                this.mTitleTable[gsTitle] = gnCnt;
                                gsFile = gsMatch.Groups[1].Value + "(" + gnCnt + ").txt";
                                gsFilePath = gsDirecroty + "\\" + gsFile;
                            }
                        }
                        else {
                            throw new Exception("データを書き込みできませんでした 2");
                        }
                    } else {
                        throw new Exception("データを書き込みできませんでした 3");
                    }
                }
                
                // 新規に作成する
                File.WriteAllText(gsDirecroty + "\\" + gsFile, gsTxt);
                // Points the title at the new file, so SetListView and the next SaveLog both start
                // from the newest record.
                this.mFileTable[gsTitle] = gsDirecroty + "\\" + gsFile;

            }
            catch (Exception excep) {
                // Any failure in the block, including the numbered exceptions above, is only shown
                // to the user. The list on screen is left as it is.
                MessageBox.Show(excep.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// タイトルテーブルを設定する
        /// </summary>
        /// <param name="clPath">ファイルパス</param>
        /// <param name="clTitle">タイトル</param>
        /// <param name="inNo">No</param>
        private void SetTitleTable(string clPath, string clTitle, int inNo) {

            // Keeps, per title, the file with the highest number. Given "abc(1).txt", "abc(3).txt"
            // and "abc(2).txt" in any order, the table ends with 3 and the path of "abc(3).txt".
            if (this.mTitleTable.ContainsKey(clTitle)) {
                int gn = (int)this.mTitleTable[clTitle];
                // The comparison is strict, so when two files share a number the one seen first
                // stays.
                if (inNo > gn) {
                    this.mTitleTable[clTitle] = inNo;
                    this.mFileTable[clTitle] = clPath;
                }
                else {
                    // 設定しない
                }
            }
            else {
                this.mTitleTable[clTitle] = inNo;
                this.mFileTable[clTitle] = clPath;
            }

        }

        /// <summary>
        /// フォームが表示される前に起きるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Load(object sender, System.EventArgs e) {

            // mSave is cleared first so that a missing or unreadable XML file falls through to the
            // new ClsSave below.
            this.mSave = null;
            // This is the default display format until SetListView reads a file's first line. It
            // shows, for example, 62.345 s as "00:01:02.345".
            this.mFormat = "HH:mm:ss.fff";

            FormSetup gForm = new FormSetup();
            // The setup dialog is modal. Any result other than OK closes the main form before
            // anything is loaded.
            DialogResult gDialog = gForm.ShowDialog();
            if (gDialog != DialogResult.OK) {
                this.Close();
                return;
            }
            string gsPath = gForm.GetPath();
            // Only the file name is kept. On close, the settings are written under the same name
            // in the save folder, also when the file is not there yet or could not be read.
            this.mXmlFileName = System.IO.Path.GetFileName(gsPath);

            // The XML is read only when the chosen path exists. Deserialisation failures are
            // swallowed and end in defaults.
            bool gbExist = File.Exists(gsPath);
            if (gbExist) {
                FileStream gFile = null;
                try {
                    XmlSerializer xml = new XmlSerializer(typeof(ClsSave));
                    gFile = new FileStream(gsPath, FileMode.Open);
                    this.mSave = (ClsSave)xml.Deserialize(gFile);
                }
                catch (Exception) {
                    this.mSave = null;
                }
                finally {
                    // The stream is closed in finally so that a failed deserialise does not leave
                    // the file open.
                    if (gFile != null) {
                        gFile.Close();
                        gFile.Dispose();
                        gFile = null;
                    }
                }
            }

            if (this.mSave == null) {
                this.mSave = new ClsSave();
            }

            // The layout must be applied before the lists are filled, since Save2Comp sets the
            // list's column widths and fonts.
            this.Save2Comp(this.mSave);


            // ファイルを取得する
            string[] gsFile = null;
            {
                gsPath = GetSaveDirectory();
                // The search includes subfolders, so a title comes from the file name wherever the
                // file sits under the save folder.
                gsFile = System.IO.Directory.GetFiles(gsPath, "*.txt", SearchOption.AllDirectories);
                if (gsFile.Length <= 0) {
                    // This is used only when the save folder holds no text files at all. The path
                    // is relative to the working directory.
                    gsPath = ".\\PrjElvinixTimer\\";
                    gsFile = System.IO.Directory.GetFiles(gsPath, "*.txt", SearchOption.AllDirectories);
                }
            }

            // テーブルを初期化する
            this.mTitleTable = new Hashtable();
            this.mFileTable = new Hashtable();

            // 基本のデータを作成する
            for (int i = 0, n = gsFile.Length; i < n; i++) {
                // ファイルの名前を取得する
                string gsFileName = System.IO.Path.GetFileName(gsFile[i]);
                // ファイル名 : [タイトル]([番号]).txt
                Match gsMatch = System.Text.RegularExpressions.Regex.Match(gsFileName, @"(.*?)\((\d*?)\)\.txt");
                if (gsMatch.Success) {
                    if (gsMatch.Groups.Count == 3) {
                        string gsTitle = gsMatch.Groups[1].Value;
                        int gnNo = System.Convert.ToInt32(gsMatch.Groups[2].Value);
                        SetTitleTable(gsFile[i], gsTitle, gnNo);
                    }
                }
                else {
                    // ファイル名 : [タイトル].txt
                    gsMatch = System.Text.RegularExpressions.Regex.Match(gsFileName, @"(.*?)\.txt");
                    if (gsMatch.Success) {
                        if (gsMatch.Groups.Count == 2) {
                            string gsTitle = gsMatch.Groups[1].Value;
                            // Files without a number count as number 0, so any numbered file of
                            // the same title replaces them.
                            SetTitleTable(gsFile[i], gsTitle, 0);
                        }
                    }
                }
            }

            // つくったデータを表示する
            foreach (string gsTitle in this.mTitleTable.Keys) {

                //ツールの追加
                this.comboBox.Items.Add(gsTitle);

                //メニューの追加
                ToolStripMenuItem gsItem = new ToolStripMenuItem();
                gsItem.Text = gsTitle;
                // Every title item shares one handler, which reads the title from the clicked
                // item's Text.
                gsItem.Click += new EventHandler(ToolStripMenuItem_Item_Click);
                ToolStripMenuItem_Title.DropDownItems.Add(gsItem);

            }

            //データ追加後の処置
            if (this.comboBox.Items.Count >= 1) {
                // Setting the index raises comboBox_SelectedIndexChanged, which already loads the
                // list, sets mTitle and resets the timer. The explicit call below then loads the
                // same title a second time.
                this.comboBox.SelectedIndex = 0;
                string gsTitle = this.comboBox.Items[0].ToString();
                this.SetListView(gsTitle);

            }
        }

        /// <summary>
        /// コンボボックスのインデックスが変更したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_SelectedIndexChanged(object sender, System.EventArgs e) {

            //コンボボックスのタイトル取得
            string gsTitle = this.comboBox.SelectedItem.ToString();

            //リストビューの記録
            this.SetListView(gsTitle);

            //タイトルのセット
            this.mTitle = gsTitle;

            //タイマーの初期化
            this.label_Timer.Text = GetTimer(true);


            //メニューのタイトルチェック
            int gn = this.ToolStripMenuItem_Title.DropDownItems.Count;
            // Checks only the menu item whose text equals the new title. GetTimer(true) above
            // restarts mStartTime at now without touching mStart, so a running timer carries on
            // from zero.
            for (int i = 0; i < gn; i++) {
                ToolStripMenuItem gsItem = this.ToolStripMenuItem_Title.DropDownItems[i] as ToolStripMenuItem;
                gsItem.Checked = (gsItem.Text == gsTitle);
            }

        }

        /// <summary>
        /// メニューのアイテムをクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Item_Click(object sender, System.EventArgs e) {

            // The sender is one of the title items created in Load, and its Text is the title key.
            ToolStripMenuItem gsItemSender = sender as ToolStripMenuItem;

            //メニューアイテムのタイトル取得
            string gsTitle = gsItemSender.Text;

            //リストビューの記録
            this.SetListView(gsTitle);

            //タイトルのセット
            this.mTitle = gsTitle;

            //メニューのタイトルチェック
            int gn = this.ToolStripMenuItem_Title.DropDownItems.Count;
            for (int i = 0; i < gn; i++) {
                //アイテムを取得する
                ToolStripMenuItem gsItem = this.ToolStripMenuItem_Title.DropDownItems[i] as ToolStripMenuItem;
                gsItem.Checked = (gsItem.Text == gsTitle);
            }

            //コンボの対象のタイトル
            gn = comboBox.Items.Count;
            // Selects the matching combo entry. If the index changes,
            // comboBox_SelectedIndexChanged loads the list again and resets the timer. If that
            // title was already selected, no event fires and the timer keeps its value.
            for (int i = 0; i < gn; i++) {
                string gsItem = this.comboBox.Items[i].ToString();
                if (gsItem != gsTitle) {
                    continue;
                }
                this.comboBox.SelectedIndex = i;
                break;
            }


        }

        /// <summary>
        /// リストビューの情報を取得する
        /// </summary>
        /// <param name="clTitle">記録したタイトル</param>
        private void SetListView(string clTitle) {

            // The list is cleared first, so a title missing from the table shows an empty list and
            // leaves mFormat unchanged.
            this.listView.Items.Clear();

            if (this.mTitleTable.ContainsKey(clTitle)) {

                // ファイルを読み込む
                string[] gsTxt = System.IO.File.ReadAllLines(this.mFileTable[clTitle] as string, System.Text.Encoding.UTF8);
                for (int i = 0; i < gsTxt.Length; i++) {
                    string gsLine = gsTxt[i];

                    try {

                        if (i == 0) {
                            this.mFormat = gsLine;
                            // Midnight on a fixed date serves as the zero value, so only the
                            // time-of-day parts are formatted.
                            DateTime gTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
                            this.label_Timer.Text = gTime.ToString(this.mFormat);
                            continue;
                        }

                        //カンマで分割
                        string[] gsItem = gsLine.Split(',');
                        // A line with more than four comma-separated fields, such as "a,1,2,3,4",
                        // is reported as a format error and skipped.
                        if (gsItem.Length < 1 || 4 < gsItem.Length) {
                            string gsError = "";
                            gsError += "" + (i + 1) + "行目" + System.Environment.NewLine;
                            gsError += gsLine + System.Environment.NewLine;
                            gsError += "書式が異常です 1";
                            throw new Exception(gsError);
                        }

                        //ListViewItemの生成
                        ListViewItem gsListViewItem = new ListViewItem(gsItem);
                        // Pads short rows to four subitems. For example, "Lap1,00:01:00.000" gives
                        // two subitems, so two empty ones are added.
                        if (gsListViewItem.SubItems.Count <= 1) {
                            gsListViewItem.SubItems.Add("");
                            gsListViewItem.SubItems.Add("");
                            gsListViewItem.SubItems.Add("");
                        }
                        else if (gsListViewItem.SubItems.Count <= 2) {
                            gsListViewItem.SubItems.Add("");
                            gsListViewItem.SubItems.Add("");
                        }
                        else if (gsListViewItem.SubItems.Count <= 3) {
                            gsListViewItem.SubItems.Add("");
                        }
                        // Column 0 is a free label and is left as read. Columns 1 to 3 are parsed
                        // and rewritten in the current mFormat, and empty cells stay empty.
                        for (int j = 1; j < gsListViewItem.SubItems.Count; j++) {
                            if (gsListViewItem.SubItems[j].Text == "") {
                                continue;
                            }
                            string gsConvert = gsListViewItem.SubItems[j].Text;
                            string gsSign = "";
                            // Difference cells can start with '-'. The sign is set aside so only
                            // the time is parsed, then put back: "-00:00:04.500" is parsed as
                            // "00:00:04.500" and shown with the '-' again.
                            if (gsConvert[0] == '-') {
                                gsSign = "-";
                                gsConvert = gsConvert.Remove(0, 1);
                            }

                            //文字列から時刻を取得する
                            DateTime gTime;
                            bool gb = ClsTime.String2DateTime(gsConvert, out gTime);
                            if (gb == false) {
                                string gsError = "";
                                gsError += "" + (i + 1) + "行目" + System.Environment.NewLine;
                                gsError += gsLine + System.Environment.NewLine;
                                gsError += "書式が異常です 2";
                                throw new Exception(gsError);
                            }

                            gsListViewItem.SubItems[j].Text = gsSign + gTime.ToString(this.mFormat);

                        }
                        // Without this the row style would override the per-cell ForeColor set by
                        // SetDiffColor.
                        gsListViewItem.UseItemStyleForSubItems = false;

                        // リストビューに追加する
                        this.listView.Items.Add(gsListViewItem);

                    }
                    catch (Exception excp) {
                        // A bad line is reported and left out of the list, because the exception
                        // fires before Items.Add. Later lines are still read.
                        MessageBox.Show(excp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }

            }

            //向こう側とこちら側の差をとる
            int gnLV = this.listView.Items.Count;
            // Recomputes the difference and colour of every loaded row. Column 3 from the file is
            // replaced wherever columns 1 and 2 both parse.
            for (int i = 0; i < gnLV; i++) {
                this.SetDiff(i);
                this.SetDiffColor(i);
            }

        }

        /// <summary>
        /// フォームのマウスが押されたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Stores the press point in client coordinates. The form has no border, so dragging
            // its surface is the mouse's way to move it.
            this.mMouseDown = true;
            this.mMousePointOld.X = e.X;
            this.mMousePointOld.Y = e.Y;
        }

        /// <summary>
        /// フォームのマウスが離れたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            this.mMouseDown = false;
        }

        /// <summary>
        /// フォームのマウスが動いたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {

            if (!this.mMouseDown) {
                return;
            }

            //フォームの移動
            this.Left += e.X - this.mMousePointOld.X;
            this.Top += e.Y - this.mMousePointOld.Y;

        }

        /// <summary>
        /// 「開始」ボタンがクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Play_Click(object sender, System.EventArgs e) {

            this.mStart = true;

            // mStartTime is set only on the first Play. Playing again after Stop keeps the old
            // start, so the elapsed time includes the stopped period unless Reset or a title
            // change has moved it.
            if (!this.mInit) {
                this.mInit = true;
                this.mStartTime = System.DateTime.Now;
            }

            // Play and Stop are enabled opposite each other. The keyboard path in
            // FormMain_KeyPress calls these handlers directly and does not check Enabled.
            this.button_Play.Enabled = false;
            this.button_Stop.Enabled = true;

        }

        /// <summary>
        /// 「停止」ボタンがクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Stop_Click(object sender, System.EventArgs e) {

            // Clearing the flag only stops timerMain_Tick from refreshing the label. mStartTime is
            // left as it was.
            this.mStart = false;


            this.button_Play.Enabled = true;
            this.button_Stop.Enabled = false;
        }

        /// <summary>
        /// 「リセット」ボタンがクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Reset_Click(object sender, System.EventArgs e) {

            // Shows zero and moves mStartTime to now. mStart and mInit are not changed, so a
            // running timer keeps counting from this moment.
            this.label_Timer.Text = this.GetTimer(true);

            int gn = this.listView.Items.Count;
            for (int i = 0; i < gn; i++) {
                // Clears this run's time and the difference in every row. The stored times in
                // column 1 stay.
                this.listView.Items[i].SubItems[2].Text = "";
                this.listView.Items[i].SubItems[3].Text = "";
            }

            // Saving writes a new numbered file with the cleared columns.
            this.SaveLog();
        }

        /// <summary>
        /// 「ラップ」ボタンがクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Lap_Click(object sender, System.EventArgs e) {

            // リストビューを調べる
            int gn = this.listView.Items.Count;
            // Fills only the first row whose current and difference cells are both empty, so
            // repeated presses fill rows in order from the top.
            for (int i = 0; i < gn; i++) {
                if (this.listView.Items[i].SubItems[2].Text != "") {
                    continue;
                }
                if (this.listView.Items[i].SubItems[3].Text != "") {
                    continue;
                }
                if (this.mInit) {
                    // The time is always now minus mStartTime. After Stop it can therefore differ
                    // from the frozen label.
                    this.listView.Items[i].SubItems[2].Text = GetTimer(false);
                }
                else {
                    // Before the first Play there is no start time, so a zero time in mFormat is
                    // recorded.
                    DateTime gTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
                    this.listView.Items[i].SubItems[2].Text = gTime.ToString(this.mFormat);
                }
                this.SetDiff(i);
                this.SetDiffColor(i);
                break;
            }

            // SaveLog runs on every press, even when no empty row was found.
            this.SaveLog();
        }

        /// <summary>
        /// 向こう側とこちら側の差
        /// </summary>
        /// <param name="inIndex">リストビューのインデックス</param>
        private void SetDiff(int inIndex) {

            bool gb;
            DateTime gVal;

            //こちら側をとる
            gb = ClsTime.String2DateTime(this.listView.Items[inIndex].SubItems[1].Text, out gVal);
            if (!gb) {
                return;
            }
            DateTime gVal1 = gVal;

            //向こう側をとる
            gb = ClsTime.String2DateTime(this.listView.Items[inIndex].SubItems[2].Text, out gVal);
            if (!gb) {
                return;
            }
            DateTime gVal2 = gVal;

            //差をとる
            if (gVal2 < gVal1) {
                TimeSpan tsVal = gVal2 - gVal1;
                tsVal = tsVal.Negate();
                // Only hours, minutes, seconds and milliseconds are copied, so whole days in the
                // span are dropped.
                DateTime gDiff = new DateTime(2000, 1, 1, tsVal.Hours, tsVal.Minutes, tsVal.Seconds, tsVal.Milliseconds);
                this.listView.Items[inIndex].SubItems[3].Text = "-" + gDiff.ToString(this.mFormat);
            }
            else {
                // Equal or slower times land here and show no sign. Equal times show zero.
                TimeSpan tsVal = gVal2 - gVal1;
                DateTime gDiff = new DateTime(2000, 1, 1, tsVal.Hours, tsVal.Minutes, tsVal.Seconds, tsVal.Milliseconds);
                this.listView.Items[inIndex].SubItems[3].Text = gDiff.ToString(this.mFormat);
            }
        }

        /// <summary>
        /// 向こう側とこちら側の差の色
        /// </summary>
        /// <param name="inIndex">リストビューのインデックス</param>
        private void SetDiffColor(int inIndex) {

            bool gb;
            DateTime gVal;

            //こちら側をとる
            gb = ClsTime.String2DateTime(this.listView.Items[inIndex].SubItems[1].Text, out gVal);
            if (!gb) {
                return;
            }
            DateTime gVal1 = gVal;

            //向こう側をとる
            gb = ClsTime.String2DateTime(this.listView.Items[inIndex].SubItems[2].Text, out gVal);
            if (!gb) {
                return;
            }
            DateTime gVal2 = gVal;

            //差をとる
            if (gVal2 < gVal1) {
                // The colour rule follows SetDiff: blue when the current time is lower than the
                // stored one, red otherwise, including when they are equal. Both cells keep the
                // colour until it is set again.
                this.listView.Items[inIndex].SubItems[2].ForeColor = Color.Blue;
                this.listView.Items[inIndex].SubItems[3].ForeColor = Color.Blue;
            }
            else {
                this.listView.Items[inIndex].SubItems[2].ForeColor = Color.Red;
                this.listView.Items[inIndex].SubItems[3].ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// 「タイマー」の表示を更新する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerMain_Tick(object sender, System.EventArgs e) {

            // The timer keeps ticking while stopped, but the label only changes while mStart is
            // set.
            if (!this.mStart) {
                return;
            }

            this.label_Timer.Text = this.GetTimer(false);
        }

        /// <summary>
        /// タイマーを取得する
        /// </summary>
        /// <param name="boReset">リセット</param>
        /// <returns>タイマーの文字列</returns>
        private string GetTimer(bool boReset) {

            TimeSpan gTimeSpan;
            // With boReset, mStartTime becomes now and the result is zero. Every reset therefore
            // also restarts the measurement.
            if (boReset) {
                this.mStartTime = System.DateTime.Now;
                gTimeSpan = new TimeSpan(0);
            }
            else {
                gTimeSpan = System.DateTime.Now - this.mStartTime;
            }
            // Days are dropped, as in SetDiff. With the default format, a span of 1 min 2.345 s
            // gives "00:01:02.345".
            DateTime gTime = new DateTime(2000, 1, 1, gTimeSpan.Hours, gTimeSpan.Minutes, gTimeSpan.Seconds, gTimeSpan.Milliseconds);

            return gTime.ToString(this.mFormat);
        }

        /// <summary>
        /// Handles list-only keys. Clearing with Delete does not call SaveLog, so the change is
        /// written only by the next Reset, Lap or Fix.
        /// </summary>
        private void listView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {

            // The Delete key, compared by key value, clears the current and diff columns of the
            // selected rows so they can be timed again.
            if (e.KeyValue == (int)Keys.Delete) {
                int n = this.listView.SelectedItems.Count;
                for (int i = 0; i < n; i++) {
                    this.listView.SelectedItems[i].SubItems[2].Text = "";
                    this.listView.SelectedItems[i].SubItems[3].Text = "";
                }
                return;
            }

            // Equality with Keys.Control means Ctrl alone. Ctrl+Shift+A does not select all rows.
            if (e.Modifiers == Keys.Control) {
                // A with Ctrl is Ctrl+A, which selects every row.
                if (e.KeyCode == Keys.A) {
                    foreach (ListViewItem gLVItem in listView.Items) {
                        gLVItem.Selected = true;
                    }
                }
            }

        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees key presses even when a child
        /// control has focus.
        /// </summary>
        private void FormMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {

            // キーを変換する
            char gcKey;

            // 開始キー
            gcKey = this.mButtonPlayKey.Length > 0 ? this.mButtonPlayKey[0] : '\0'; 
            if (e.KeyChar == gcKey) {
                // The handler is called directly, so the key works even when the matching button
                // is disabled.
                this.button_Play_Click(sender, e);
            }

            // 停止キー
            gcKey = this.mButtonStopKey.Length > 0 ? this.mButtonStopKey[0] : '\0';
            if (e.KeyChar == gcKey) {
                this.button_Stop_Click(sender, e);
            }

            // ラップキー
            gcKey = this.mButtonLapKey.Length > 0 ? this.mButtonLapKey[0] : '\0';
            if (e.KeyChar == gcKey) {
                this.button_Lap_Click(sender, e);
            }

            // リセットキー
            gcKey = this.mButtonResetKey.Length > 0 ? this.mButtonResetKey[0] : '\0';
            if (e.KeyChar == gcKey) {
                this.button_Reset_Click(sender, e);
            }

            // 登録キー
            gcKey = this.mButtonFixKey.Length > 0 ? this.mButtonFixKey[0] : '\0';
            if (e.KeyChar == gcKey) {
                this.button_Fix_Click(sender, e);
            }

        }

        /// <summary>
        /// 「登録」ボタンがクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Fix_Click(object sender, System.EventArgs e) {

            // リストビューの属性を調べる
            DateTime gVal;
            bool gb;
            int n = listView.SelectedItems.Count;
            // For each selected row whose current time parses, that time replaces the stored time
            // and the run columns are cleared. Rows whose current cell does not parse are left
            // untouched.
            for (int i = 0; i < n; i++) {
                gb = ClsTime.String2DateTime(listView.SelectedItems[i].SubItems[2].Text, out gVal);
                if (gb) {
                    listView.SelectedItems[i].SubItems[1].Text = listView.SelectedItems[i].SubItems[2].Text;
                    listView.SelectedItems[i].SubItems[2].Text = "";
                    listView.SelectedItems[i].SubItems[3].Text = "";
                }
            }

            // Saved even if no row changed, writing a new numbered file.
            SaveLog();
        }

        /// <summary>
        /// リストビューをダブルクリックしたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {

            // 選択されているか調べる
            if (this.listView.SelectedIndices.Count != 1) {
                // The edit dialog works on exactly one row. Multiple or empty selections are
                // ignored.
                return;
            }

            int gnIndex = this.listView.SelectedIndices[0];

            string gsIndex1 = this.listView.Items[gnIndex].SubItems[0].Text;
            string gsTime1 = this.listView.Items[gnIndex].SubItems[1].Text;

            FormItem gForm = new FormItem(gsIndex1, gsTime1);
            DialogResult gDialog = gForm.ShowDialog();
            if (gDialog != DialogResult.OK) {
                return;
            }

            // The edited label and stored time are written back, and the difference is recomputed.
            // The file is only updated by the next SaveLog.
            this.listView.Items[gnIndex].SubItems[0].Text = gForm.GetIndex();
            this.listView.Items[gnIndex].SubItems[1].Text = gForm.GetTime();
            this.SetDiff(gnIndex);
            this.SetDiffColor(gnIndex);

        }

        /// <summary>
        /// 終了したイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {

            // The layout snapshot is taken from the live controls, so moves, resizes and TopMost
            // toggles made this session are kept.
            this.mSave = this.Comp2Save();

            //保存データ
            string gsPath = "";
            gsPath += GetSaveDirectory();
            // With the standard layout chosen, mXmlFileName is the empty string and nothing is
            // written.
            gsPath += "\\" + this.mXmlFileName;
            FileStream gFile = null;
            try {
                XmlSerializer xml = new XmlSerializer(typeof(ClsSave));
                // FileMode.Create replaces any existing file. Write errors are ignored silently so
                // that closing is never blocked.
                gFile = new FileStream(gsPath, FileMode.Create);
                xml.Serialize(gFile, this.mSave);
            }
            catch (Exception) {
            }
            finally {
                if (gFile != null) {
                    gFile.Close();
                    gFile.Dispose();
                    gFile = null;
                }
            }

        }

        /// <summary>
        /// 保存フォルダを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Open_Click(object sender, System.EventArgs e) {

            // Process.Start on a folder path opens it in the shell's file browser.
            string gsPath = GetSaveDirectory();

            // データを開く
            System.Diagnostics.Process.Start(gsPath);

        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Version_Click(object sender, System.EventArgs e) {
            // The dialog is modal. Its result is not used.
            FormVersion gForm = new FormVersion();
            gForm.ShowDialog();
        }

        /// <summary>
        /// 終了する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Exit_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// リストビューのインデックス（カーソル）が変更されたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_SelectedIndexChanged(object sender, System.EventArgs e) {

            // With no selection the handler returns early, and the Fix button keeps whatever state
            // it had.
            if (this.listView.SelectedItems.Count <= 0) {
                return;
            }

            bool gbVal = false;

            if (this.listView.SelectedItems.Count > 0) {
                for (int i = 0, n = this.listView.SelectedItems.Count; i < n; i++) {
                    // Fix is enabled when any selected row has both a stored and a current time,
                    // the pair that button_Fix_Click needs.
                    if ((this.listView.SelectedItems[i].SubItems[1].Text != "") &&
                        (this.listView.SelectedItems[i].SubItems[2].Text != "")) {
                        gbVal = true;
                        break;
                    }
                }
            }

            this.button_Fix.Enabled = gbVal;

        }

        /// <summary>
        /// 最前面表示を切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_First_Click(object sender, System.EventArgs e) {
            // The check mark is the single source of the TopMost state. Comp2Save later reads
            // TopMost, and Save2Comp restores both.
            this.ToolStripMenuItem_First.Checked = ! this.ToolStripMenuItem_First.Checked;
            this.TopMost = this.ToolStripMenuItem_First.Checked;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components owns the context menu strip and timerMain, so disposing it also disposes
            // them.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label_Timer = new System.Windows.Forms.Label();
            this.button_Play = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.button_Reset = new System.Windows.Forms.Button();
            this.button_Lap = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_First = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Title = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Version = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.button_Fix = new System.Windows.Forms.Button();
            this.ToolStripMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.BackColor = System.Drawing.SystemColors.Window;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.Location = new System.Drawing.Point(12, 38);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(360, 79);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "項目";
            this.columnHeader1.Width = 141;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "最速";
            this.columnHeader2.Width = 66;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "今回";
            this.columnHeader3.Width = 65;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "差";
            this.columnHeader4.Width = 64;
            // 
            // label_Timer
            // 
            this.label_Timer.AutoSize = true;
            this.label_Timer.Font = new System.Drawing.Font("ＭＳ ゴシック", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Timer.Location = new System.Drawing.Point(12, 120);
            this.label_Timer.Name = "label_Timer";
            this.label_Timer.Size = new System.Drawing.Size(308, 48);
            this.label_Timer.TabIndex = 1;
            this.label_Timer.Text = "00:00:00.000";
            // 
            // button_Play
            // 
            this.button_Play.Location = new System.Drawing.Point(12, 171);
            this.button_Play.Name = "button_Play";
            this.button_Play.Size = new System.Drawing.Size(23, 23);
            this.button_Play.TabIndex = 2;
            this.button_Play.Text = "P";
            this.button_Play.UseVisualStyleBackColor = true;
            this.button_Play.Click += new System.EventHandler(this.button_Play_Click);
            // 
            // button_Stop
            // 
            this.button_Stop.Location = new System.Drawing.Point(41, 171);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(23, 23);
            this.button_Stop.TabIndex = 3;
            this.button_Stop.Text = "S";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // button_Reset
            // 
            this.button_Reset.Location = new System.Drawing.Point(125, 171);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new System.Drawing.Size(23, 23);
            this.button_Reset.TabIndex = 4;
            this.button_Reset.Text = "0";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
            // 
            // button_Lap
            // 
            this.button_Lap.Location = new System.Drawing.Point(96, 171);
            this.button_Lap.Name = "button_Lap";
            this.button_Lap.Size = new System.Drawing.Size(23, 23);
            this.button_Lap.TabIndex = 5;
            this.button_Lap.Text = "L";
            this.button_Lap.UseVisualStyleBackColor = true;
            this.button_Lap.Click += new System.EventHandler(this.button_Lap_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_First,
            this.ToolStripMenuItem_Open,
            this.ToolStripMenuItem_Title,
            this.ToolStripMenuItem_Version,
            this.ToolStripMenuItem_Exit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(204, 136);
            // 
            // ToolStripMenuItem_First
            // 
            this.ToolStripMenuItem_First.Name = "ToolStripMenuItem_First";
            this.ToolStripMenuItem_First.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_First.Text = "最前面にする(&T)";
            this.ToolStripMenuItem_First.Click += new System.EventHandler(this.ToolStripMenuItem_First_Click);
            // 
            // ToolStripMenuItem_Title
            // 
            this.ToolStripMenuItem_Title.Name = "ToolStripMenuItem_Title";
            this.ToolStripMenuItem_Title.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_Title.Text = "タイトル(&T)";
            // 
            // ToolStripMenuItem_Version
            // 
            this.ToolStripMenuItem_Version.Name = "ToolStripMenuItem_Version";
            this.ToolStripMenuItem_Version.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_Version.Text = "バージョン情報(&T)";
            this.ToolStripMenuItem_Version.Click += new System.EventHandler(this.ToolStripMenuItem_Version_Click);
            // 
            // ToolStripMenuItem_Exit
            // 
            this.ToolStripMenuItem_Exit.Name = "ToolStripMenuItem_Exit";
            this.ToolStripMenuItem_Exit.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_Exit.Text = "終了(&X)";
            this.ToolStripMenuItem_Exit.Click += new System.EventHandler(this.ToolStripMenuItem_Exit_Click);
            // 
            // timerMain
            // 
            this.timerMain.Enabled = true;
            this.timerMain.Interval = 33;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(12, 12);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(121, 20);
            this.comboBox.TabIndex = 6;
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // button_Fix
            // 
            this.button_Fix.Enabled = false;
            this.button_Fix.Location = new System.Drawing.Point(154, 171);
            this.button_Fix.Name = "button_Fix";
            this.button_Fix.Size = new System.Drawing.Size(23, 23);
            this.button_Fix.TabIndex = 7;
            this.button_Fix.Text = "F";
            this.button_Fix.UseVisualStyleBackColor = true;
            this.button_Fix.Click += new System.EventHandler(this.button_Fix_Click);
            // 
            // ToolStripMenuItem_Open
            // 
            this.ToolStripMenuItem_Open.Name = "ToolStripMenuItem_Open";
            this.ToolStripMenuItem_Open.Size = new System.Drawing.Size(203, 22);
            this.ToolStripMenuItem_Open.Text = "保存フォルダを開く(&O)";
            this.ToolStripMenuItem_Open.Click += new System.EventHandler(this.ToolStripMenuItem_Open_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 205);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.listView);
            this.Controls.Add(this.button_Fix);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.button_Play);
            this.Controls.Add(this.button_Reset);
            this.Controls.Add(this.label_Timer);
            this.Controls.Add(this.button_Lap);
            this.Controls.Add(this.button_Stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ニコ生Timer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMain_KeyPress);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

}
