/*
 * The main window loads saved settings, builds tabs and effect buttons from an XML file through
 * tabControl, and sends every triggered action to a single WPF effect window. Actions arrive three
 * ways: a button click, comments matched against each action's regex conditions or named by tab
 * and button, and broadcast time passing an action's comtime. The static entry points used by the
 * IPC side move themselves onto the UI thread with BeginInvoke before walking the tabs, and all
 * three routes end in ExecAction. State is shared through static fields, and mForm must be set by
 * the constructor before any static method touches controls.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PrjElvinixEffectConnect;

namespace PrjElvinixEffect
{
    /// <summary>
    /// エフェクトメインフォーム
    /// </summary>
    public partial class FormEffect : Form
    {
        //--- 属性
        /// <summary>設定データ</summary>
        public static ClsData mData = null;
        /// <summary>画像、Nyaスクリプトのキャッシュ</summary>
        public static ClsFileManager mFileManager = new ClsFileManager();
        /// <summary>コマンドの${key}を置き換える値</summary>
        public static Hashtable mTable = new Hashtable();
        /// <summary>デバッグ出力</summary>
        public static bool mDebug = false;

        /// <summary>メインフォーム</summary>
        private static FormEffect mForm = null;
        /// <summary>IPC通信管理(チャンネルは一度しか登録できない)</summary>
        private static ClsIpcManager mIpcManager = null;
        /// <summary>エフェクトウィンドウ(WPFEffect。WPFの無い環境でもこのクラスを読めるようにobjectで保持)</summary>
        private static object mEffect = null;
        /// <summary>レイヤー毎の実行中エフェクト一覧</summary>
        private ListBox[] mLayerList = null;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormEffect());
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormEffect()
        {
            //--- 設定読み込み
            mData = ClsTool.Deserialize(GetIniPath() + "\\PrjElvinixEffect.dat") as ClsData;
            // The result is cast with "as", so a null result and an object of another type both
            // leave mData null and fall back to fresh defaults.
            if (mData == null)
            {
                mData = new ClsData();
            }
            // Revision is called on loaded and freshly created settings alike, before any setting
            // is read.
            mData.Revision();
            // Commands get ${imagepath} from mTable, so it is seeded here and seeded again after
            // the option dialog changes the path.
            mTable["imagepath"] = mData.mEffectImagePath;

            InitializeComponent();
            // The static methods reach controls only through mForm, so calling them before this
            // assignment throws a NullReferenceException.
            mForm = this;
            // An index into this array is the layer number given to RefreshEffectLayer, so only
            // layers 0 to 3 have a list and a higher layer throws IndexOutOfRangeException.
            this.mLayerList = new ListBox[] { this.listBox_Layer0, this.listBox_Layer1, this.listBox_Layer2, this.listBox_Layer3 };
            this.Text = "ElvinixEffect - " + GetAssemblyVersion();
        }

        /// <summary>
        /// ロード時処理
        /// </summary>
        private void FormEffect_Load(object sender, EventArgs e)
        {
            //--- IPCサーバー開始
            if (mIpcManager == null)
            {
                // The null check keeps a second load of the form from creating another manager.
                mIpcManager = new ClsIpcManager();
            }

            //--- タブとボタンを読み込む
            this.StartLoadXml(mData.mEffectXmlPath);
        }

        /// <summary>
        /// 終了時処理
        /// </summary>
        private void FormEffect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Waits on tabControl's thread before settings are written, so closing does not
            // overlap a load started by StartLoadXml.
            this.tabControl.ThreadWaitFinish();
            SaveData();
        }

        /// <summary>
        /// 「開く」ボタン
        /// </summary>
        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            // ClsTool.SetBasePath in StartLoadXml updates this folder, so the dialog opens where
            // the current XML was loaded from.
            this.openFileDialog.InitialDirectory = ClsTool.GetBasePath();
            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
            {
                // Cancelling keeps the current path and the tabs already loaded.
                return;
            }

            mData.mEffectXmlPath = this.openFileDialog.FileName;
            // The path is saved before loading starts, so the choice persists whatever the load
            // does.
            SaveData();
            this.StartLoadXml(mData.mEffectXmlPath);
        }

        /// <summary>
        /// 「再読み込み」ボタン
        /// </summary>
        private void toolStripButton_ReLoad_Click(object sender, EventArgs e)
        {
            // Reads the stored path again, which picks up edits to the XML without choosing the
            // file anew.
            this.StartLoadXml(mData.mEffectXmlPath);
        }

        /// <summary>
        /// 「オプション」ボタン
        /// </summary>
        private void toolStripButton_Option_Click(object sender, EventArgs e)
        {
            FormEffectOption clOption = new FormEffectOption();
            // The dialog copies TopMost so it is not hidden behind a topmost main window.
            clOption.TopMost = this.TopMost;
            if (clOption.ShowDialog() == DialogResult.OK)
            {
                //--- 保存して反映(FPSとサイズは次に開くエフェクトウィンドウから)
                SaveData();
                mTable["imagepath"] = mData.mEffectImagePath;
            }
            // ShowDialog does not dispose the form when it closes, so it is disposed here after
            // either result.
            clOption.Dispose();
        }

        /// <summary>
        /// エフェクトボタンクリック
        /// </summary>
        private void button_Action_Click(object sender, EventArgs e)
        {
            // tabControl maps the button's control Name back to its action, and a null result
            // makes the click do nothing.
            ClsAction clAction = this.tabControl.GetAction((sender as Button).Name);
            if (clAction != null)
            {
                // A manual click has no comment behind it, so no comment info is passed.
                ExecAction(clAction, null);
            }
        }

        /// <summary>
        /// XML読み込み開始
        /// </summary>
        /// <param name="clPath">XMLパス</param>
        private void StartLoadXml(string clPath)
        {
            // The wait cursor is restored in FinishLoadXml, the completion handler handed to
            // LoadXml below.
            ChangeCursor();
            ClsTool.SetBasePath(clPath);
            // Buttons are built only in FinishLoadXml, after the load reports completion.
            this.tabControl.LoadXml(clPath, false, new EventHandler(this.FinishLoadXml));
        }

        /// <summary>
        /// XML読み込み終了
        /// </summary>
        private void FinishLoadXml(object sender, EventArgs e)
        {
            // Every generated button is wired to button_Action_Click, which finds its action by
            // button name.
            this.tabControl.MakeButton(new EventHandler(this.button_Action_Click), null);
            ChangeCursorPutItBack();
        }

        //--- 静的メソッド

        /// <summary>
        /// 設定を保存する
        /// </summary>
        private static void SaveData()
        {
            // Writes to the same file the constructor reads, in the per-user folder from
            // GetIniPath.
            ClsTool.Serialize(GetIniPath() + "\\PrjElvinixEffect.dat", mData);
        }

        /// <summary>
        /// 実行ファイルのフォルダ(末尾の区切り無し)
        /// </summary>
        public static string GetAssemblyPath()
        {
            //--- シャドウコピーされていても元の場所を返す
            return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
        }

        /// <summary>
        /// ユーザー毎の設定フォルダ(無ければ作成)
        /// </summary>
        public static string GetIniPath()
        {
            string clPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // A fixed subfolder under the per-user local application data folder holds the
            // settings file and the image folder.
            clPath += "\\Galmeza\\PrjElvinixEffect";
            // The folder is created on every call, so callers can write into the returned path
            // without checking it.
            if (!Directory.Exists(clPath))
            {
                Directory.CreateDirectory(clPath);
            }
            return clPath;
        }

        /// <summary>
        /// 既定の画像フォルダ(無ければ作成)
        /// </summary>
        public static string GetIniUserPath()
        {
            // Builds on GetIniPath, so the parent folder is created as well.
            string clPath = GetIniPath() + "\\image";
            if (!Directory.Exists(clPath))
            {
                Directory.CreateDirectory(clPath);
            }
            return clPath;
        }

        /// <summary>
        /// バージョン文字列
        /// </summary>
        public static string GetAssemblyVersion()
        {
            FileVersionInfo clFVI = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return string.Format("{0}.{1}.{2}", clFVI.FileMajorPart, clFVI.FileMinorPart, clFVI.FileBuildPart);
        }

        /// <summary>
        /// 待機カーソルにする
        /// </summary>
        public static void ChangeCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// カーソルを元に戻す
        /// </summary>
        public static void ChangeCursorPutItBack()
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// レイヤーの実行中エフェクト一覧を更新する
        /// </summary>
        /// <param name="inLayer">レイヤー</param>
        public static void RefreshEffectLayer(int inLayer)
        {
            ListBox clListBox = mForm.mLayerList[inLayer];
            // Cleared first so the list shows only what GetLayerList returns now, and stays empty
            // when that is null.
            clListBox.Items.Clear();

            // Expects mEffect to already hold the WPFEffect stored by AddEffectAction.
            ArrayList clList = (mEffect as WPFEffect).GetLayerList(inLayer);
            if (clList == null)
            {
                return;
            }
            foreach (ClsExec clExec in clList)
            {
                // Each running execution is shown by the name of its action.
                clListBox.Items.Add(clExec.mAct.mName);
            }
        }

        /// <summary>
        /// エフェクトからのコメント送信(/send, /admsend)
        /// </summary>
        /// <param name="enComment">コメント型式</param>
        /// <param name="clList">{メール, コメント}</param>
        public static void ExecComment(EN_COMMENT enComment, ArrayList clList)
        {
            // The list must hold at least two items, mail at index 0 and comment at index 1; an
            // item that is not a string becomes null.
            string clMail = clList[0] as string;
            string clComment = clList[1] as string;

            // Any value other than NORMAL and ADMIN sends nothing.
            if (enComment == EN_COMMENT.NORMAL)
            {
                mIpcManager.AddSendComment(clMail, clComment);
            }
            else if (enComment == EN_COMMENT.ADMIN)
            {
                mIpcManager.AddSendAdmComment(clMail, clComment);
            }
        }

        /// <summary>
        /// エクステンション問い合わせ(/ext)
        /// </summary>
        public static void ExecExtension(string clOKTabName, string clOKBtnName, string clNGTabName, string clNGBtnName)
        {
            // The four tab and button names pass to the IPC manager unchanged.
            mIpcManager.SetExtension(clOKTabName, clOKBtnName, clNGTabName, clNGBtnName);
        }

        /// <summary>
        /// タブ名とボタン名を指定してアクションを実行する(/next, /ext の結果)
        /// </summary>
        /// <param name="clTabName">タブ名</param>
        /// <param name="clBtnName">ボタン名</param>
        /// <param name="clInfo">コメント情報</param>
        public static void ExecEffectComment(string clTabName, string clBtnName, ClsCommentInfo clInfo)
        {
            //--- IPCのスレッドからはUIスレッドへ渡す
            if (mForm.InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, so the IPC thread returns at once;
                // the queued call runs on the UI thread, where InvokeRequired is false.
                mForm.BeginInvoke(new Action<string, string, ClsCommentInfo>(ExecEffectComment), clTabName, clBtnName, clInfo);
                return;
            }

            // Tabs with the same name are all searched, in order, until one holds a button with
            // the wanted name.
            foreach (ClsTab clTab in mForm.tabControl.GetTabList())
            {
                if (clTab.GetName() != clTabName)
                {
                    continue;
                }
                foreach (ClsAction clAction in clTab.GetActAll())
                {
                    if (clAction.mName == clBtnName)
                    {
                        ExecAction(clAction, clInfo);
                        // Only the first match runs, so a later action with the same tab and
                        // button name is never reached; with no match nothing happens.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// コメントの条件に合う全てのアクションを実行する
        /// </summary>
        /// <param name="clCommentList">コメント情報リスト(ClsCommentInfo)</param>
        /// <param name="clGno">グループ</param>
        public static void ExecEffectComment(ArrayList clCommentList, string clGno)
        {
            //--- IPCのスレッドからはUIスレッドへ渡す
            if (mForm.InvokeRequired)
            {
                // Same hand-off to the UI thread as the other overload.
                mForm.BeginInvoke(new Action<ArrayList, string>(ExecEffectComment), clCommentList, clGno);
                return;
            }

            // Each comment is tested against every action in every tab, so one comment can fire
            // several actions and one action can run once for each comment it matches.
            foreach (ClsCommentInfo clInfo in clCommentList)
            {
                foreach (ClsTab clTab in mForm.tabControl.GetTabList())
                {
                    foreach (ClsAction clAction in clTab.GetActAll())
                    {
                        // clGno is the group value for the whole batch and is checked against
                        // every action's group condition.
                        if (IsMatchComment(clAction, clInfo, clGno))
                        {
                            ExecAction(clAction, clInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 放送時間で条件(comtime)を過ぎたアクションを一度だけ実行する
        /// </summary>
        /// <param name="dbElapsed">経過時間(ミリ秒)</param>
        /// <param name="dbRemaining">残り時間(ミリ秒)</param>
        public static void ExecActionTime(double dbElapsed, double dbRemaining)
        {
            //--- IPCのスレッドからはUIスレッドへ渡す
            if (mForm.InvokeRequired)
            {
                // Same hand-off to the UI thread, so the flags below are only read and set there.
                mForm.BeginInvoke(new Action<double, double>(ExecActionTime), dbElapsed, dbRemaining);
                return;
            }

            foreach (ClsTab clTab in mForm.tabControl.GetTabList())
            {
                foreach (ClsAction clAction in clTab.GetActAll())
                {
                    // mTimeFlg marks an action already fired, and nothing in this method clears
                    // it, so each action fires at most once while the flag stays set.
                    if ((clAction.mComTime == null) || clAction.mTimeFlg)
                    {
                        continue;
                    }

                    //--- "@ミリ秒"は残り時間、"ミリ秒"は経過時間
                    bool boLeft = clAction.mComTime.StartsWith("@");
                    // For example "@60000" fires once dbRemaining is 60000 or less, and "30000"
                    // fires once dbElapsed reaches 30000.
                    int inTime = ClsTool.ConvertToInt32(boLeft ? clAction.mComTime.Substring(1) : clAction.mComTime, -1);
                    // A negative result, including the -1 passed as ConvertToInt32's second
                    // argument, skips the action without setting its flag.
                    if (inTime < 0)
                    {
                        continue;
                    }
                    if (boLeft ? (dbRemaining <= inTime) : (dbElapsed >= inTime))
                    {
                        // The flag is set before ExecAction, so an action whose execution throws
                        // is not tried again on the next tick.
                        clAction.mTimeFlg = true;
                        ExecAction(clAction, null);
                    }
                }
            }
        }

        /// <summary>
        /// コメントがアクションの条件(正規表現)に全て合うか(条件が一つも無い場合は合わない)
        /// </summary>
        private static bool IsMatchComment(ClsAction clAction, ClsCommentInfo clInfo, string clGno)
        {
            // Conditions and values are paired by position, so both arrays must keep the same
            // order.
            string[] clCond = { clAction.mComChat, clAction.mComUser_id, clAction.mComMail, clAction.mComNo, clAction.mComName, clAction.mComPremium, clAction.mComGroup };
            // The comment number is turned into text by concatenation, and a null value is matched
            // as "", so a condition such as "^$" matches a missing field.
            string[] clValue = { clInfo.chat, clInfo.user_id, clInfo.mail, "" + clInfo.no, clInfo.name, clInfo.premium, clGno };
            bool boFind = false;

            for (int i = 0; i < clCond.Length; i++)
            {
                if (clCond[i] == null)
                {
                    continue;
                }
                // Any non-null condition counts, so an action with no conditions at all never
                // matches and does not fire on every comment.
                boFind = true;
                try
                {
                    // The match is unanchored, case-insensitive and lets "." cross line breaks; a
                    // chat condition "^hello" with no other conditions matches "Hello world" and
                    // returns true.
                    if (Regex.IsMatch((clValue[i] == null) ? "" : clValue[i], clCond[i], RegexOptions.IgnoreCase | RegexOptions.Singleline) == false)
                    {
                        return false;
                    }
                }
                catch (ArgumentException)
                {
                    //--- 正規表現の誤り
                    return false;
                }
            }
            return boFind;
        }

        /// <summary>
        /// アクションを実行する(エフェクトウィンドウに渡す)
        /// </summary>
        private static void ExecAction(ClsAction clAction, ClsCommentInfo clInfo)
        {
            try
            {
                AddEffectAction(clAction, clInfo);
            }
            catch (Exception exc)
            {
                // The error is reported with the action name and not rethrown, so one failing
                // action does not stop the loops over tabs and comments.
                ClsTool.Error("FormEffect", "ExecAction", clAction.mName + Environment.NewLine + exc.Message);
            }
        }

        /// <summary>
        /// エフェクトウィンドウを開いてアクションを追加する(WPFはこのメソッドの中でのみ使う)
        /// </summary>
        private static void AddEffectAction(ClsAction clAction, ClsCommentInfo clInfo)
        {
            WPFEffect clEffect = mEffect as WPFEffect;
            // A new window is opened when none has been made yet or the last one was closed.
            if ((clEffect == null) || clEffect.IsClose())
            {
                clEffect = new WPFEffect();
                // A WPF window shown modelessly from Windows Forms needs this call to receive
                // keyboard input.
                System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(clEffect);
                clEffect.Show();
                // Kept as object in mEffect so the field's type needs no WPF reference.
                mEffect = clEffect;
            }
            // The volume setting is a percentage, so 80 is passed as 0.8.
            clEffect.AddAction(clAction, clInfo, mData.mEffectVolume / 100.0);
            // The layer's list is rebuilt right after adding, so the new action appears in it.
            RefreshEffectLayer(clAction.mLayer);
        }
    }
}
